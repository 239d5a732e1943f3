/*
 * Keeps a typed settings object in step with an XML file. The base class constructor loads the
 * file through XmlConfigurationFile. That call returns the deserialized object, or a new T() when
 * the file is missing, cannot be read or deserializes to null, and in every case it writes the
 * file back before returning. Subclasses read and change the shared ConfigurationFile instance,
 * and SaveSettings serializes that same instance to the same path. Write failures are shown in a
 * message box and rethrown.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Windows;

namespace ZallaLor.Common.Configuration;

public abstract class ConfigurationServiceBase<T> : IConfigurationService where T : new()
{
    private readonly string _configFilePath;
    protected T ConfigurationFile;  
    
    public ConfigurationServiceBase(string configFilePath)
    {
        _configFilePath = configFilePath;
        // Loading happens here, so creating the service already reads, and may rewrite, the file
        // on disk.
        ConfigurationFile = XmlConfigurationFile.LoadConfigurationOrDefault<T>(_configFilePath);
    }

    public void SaveSettings()
    {
        XmlConfigurationFile.SaveXmlConfiguration<T>(_configFilePath, ConfigurationFile);
    }           
        
}

public static class XmlConfigurationFile
{
    public static T LoadConfigurationOrDefault<T>(string fileName) where T : new()
    {
        if (string.IsNullOrWhiteSpace(fileName))
        {
            throw new ArgumentNullException("fileName není platný název souboru.");
        }

        if (File.Exists(fileName))
        {
            XmlSerializer serializer = new(typeof(T));

            try
            {
                T? result = default;
                using (var stream = new FileStream(fileName, FileMode.Open))
                    result = (T?)serializer.Deserialize(stream);                         

                if(result != null)
                { 
                    // Writing the result straight back makes the file match what the serializer
                    // produces for T. If this write throws, the catch below takes it and the
                    // default path then attempts another write.
                    SaveXmlConfiguration<T>(fileName, result);
                    return result;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                // in the case of any exception, continue and serialize new file
            }
        }

        T defaultConfiguration = new();
        SaveXmlConfiguration<T>(fileName, defaultConfiguration);
        return defaultConfiguration;
    }

    public static void SaveXmlConfiguration<T>(string fileName, T configuration)
    {
        try
        {
            XmlSerializer serializer = new(typeof(T));
            using (var stream = new FileStream(fileName, FileMode.Create))
            serializer.Serialize(stream, configuration);
        }
        catch (Exception ex)
        {
            MessageBox.Show("Nepodařilo se zapsat soubor nastavení. Aplikace pravděpodobně nemá oprávnění zapisovat.\n" + ex.Message); 
            // Rethrowing after the message lets the constructor or the caller of SaveSettings see
            // the failure.
            throw;
        }
    }
}
