/*
 * One-way binding converter that turns a user id into the user's full name.
 */
using ZallaLor.Common.Services;
using System;
using System.Globalization;
using System.Windows.Data;
using CommunityToolkit.Mvvm.DependencyInjection;

namespace ZallaLor.Common.Presentation;

public class UserIdToNameValueConverter : IValueConverter
{
    public UserIdToNameValueConverter()
    {
       
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // The data service is fetched from Ioc.Default on every conversion. GetRequiredService
        // throws if nothing is registered for it.
        IUserDataService dataService = Ioc.Default.GetRequiredService<IUserDataService>();
        // A null or non-int value throws here, so bind it only to int ids.
        int id = (int)value;
        string userName = dataService.GetUserFullName(id);
        return userName;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Converting back is unsupported, so bindings must stay one-way.
        throw new NotSupportedException();
    }
} 
