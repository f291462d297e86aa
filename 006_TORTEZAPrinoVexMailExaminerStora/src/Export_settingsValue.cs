/*
 * Holds one export setting as a pair of strings, a name and a value. Their Property tags reuse the
 * constants from Export_settings, so changing a constant's text there changes the tag here at the
 * next compile. The constructor sets both fields to empty strings, so neither property of a new
 * instance returns null.
 */
using System.Runtime.CompilerServices;
using System;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    public class Export_settingsValue
    {
        [Property(Export_settings.SETTING_NAME)]
        public string SETTING_NAME
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_SETTING_NAME; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_SETTING_NAME = value; }
        }

        internal String m_SETTING_NAME;

        [Property(Export_settings.SETTING_VALUE)]
        public string SETTING_VALUE
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.m_SETTING_VALUE; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.m_SETTING_VALUE = value; }
        }

        internal String m_SETTING_VALUE;


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Export_settingsValue()
        {
            this.m_SETTING_NAME = string.Empty;
            this.m_SETTING_VALUE = string.Empty;
        }
    }
}
