/*
 * Describes the XML settings file with a PLC section for address, rack and slot and an API section
 * for the service address; property initializers supply defaults. ConfigurationService passes the
 * file name to its base class and exposes the loaded values: the PLC ones through
 * IPlcConfiguration, the service address directly.
 */
using JCoaterAPIBridge.PLC;
using ZallaLor.PLC.Configuration;
using ZallaLor.Common.Configuration;
using System.Xml.Serialization;

namespace JCoaterAPIBridge.Configuration
{
    [Serializable()]
    public class AppConfigFile
    {
        [XmlElement("PLC")]
        public PlcConfig PLC { get; set; }

        [XmlElement("API")]
        public ApiConfig API { get; set; }

        public AppConfigFile()
        {
            // Both sections are created here, so reads such as ConfigurationFile.PLC.IP never meet
            // a null section on a freshly constructed object.
            PLC = new PlcConfig();
            API = new ApiConfig();
        }
    }

    public class PlcConfig
    {
        public string IP { get; set; } = "192.168.1.31";
        public short Rack { get; set; } = 0;
        public short Slot { get; set; } = 1;
    }

    /// <summary>
    /// Address of the recipe web service; the path and query are WebAPIClient's.
    /// </summary>
    public class ApiConfig
    {
        public string Address { get; set; } = "http://192.168.100.201:7070";
    }

    public class ConfigurationService : ConfigurationServiceBase<AppConfigFile>, IPlcConfiguration
    {
        private const string ConfigFilePath = "AppConfig.xml";

        public ConfigurationService() : base(ConfigFilePath)
        {

        }

        /// <summary>
        /// Explicit implementations are reachable only through the interface; MainPlcService
        /// receives this service as IPlcConfiguration.
        /// </summary>
        string IPlcConfiguration.IP => this.ConfigurationFile.PLC.IP;
        short IPlcConfiguration.Rack => this.ConfigurationFile.PLC.Rack;
        short IPlcConfiguration.Slot => this.ConfigurationFile.PLC.Slot;

        public string ApiAddress => this.ConfigurationFile.API.Address;
    }
}
