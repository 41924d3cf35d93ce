// Stand-in for the Xamarin.Essentials package's exception for a feature the device lacks (its
// served build only throws off a device): what LANTAVO catches around the mail composer.
using System;

namespace Xamarin.Essentials
{
    public class FeatureNotSupportedException : NotSupportedException
    {
    }
}
