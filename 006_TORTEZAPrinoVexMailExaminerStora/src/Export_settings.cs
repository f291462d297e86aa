/*
 * Declares the two names, SETTING_NAME and SETTING_VALUE, that Export_settingsValue uses in its
 * Property tags; each is marked with a Custom attribute carrying a false flag and the String type.
 */
using System.Runtime.CompilerServices;
using System;
using TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    public class Export_settings
    {
        [Custom(false, typeof(String))]
        public const string SETTING_NAME = "SETTING_NAME";
        [Custom(false, typeof(String))]
        public const string SETTING_VALUE = "SETTING_VALUE";

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Export_settings()
        {
        }


    }
}
