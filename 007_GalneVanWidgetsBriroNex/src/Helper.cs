using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace GalneVan.Widgets.BriroNex
{
    [Flags]
    public enum SHGFI : uint
    {
        Icon = 0x000000100,
        SmallIcon = 0x000000001
    }

    /// <summary>The shell's file-type icon lookup.</summary>
    public static class Helper
    {
        // Keeps the icons whose handles were handed out alive, one a file.
        private static readonly Dictionary<string, Icon> m_dictIcons = new Dictionary<string, Icon>();

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        [DllImport("shell32.dll", CharSet = CharSet.Auto, EntryPoint = "SHGetFileInfo")]
        private static extern IntPtr SHGetFileInfoNative(string pszPath, uint dwFileAttributes, out SHFILEINFO psfi, uint cbFileInfo, SHGFI uFlags);

        /// <summary>
        /// Fills psfi.hIcon with the icon of the file's type. Where shell32 is missing (Mono on
        /// Linux) the icon comes from Icon.ExtractAssociatedIcon, so callers still get a handle.
        /// </summary>
        public static IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, out SHFILEINFO psfi, uint cbFileInfo, SHGFI uFlags)
        {
            try
            {
                return SHGetFileInfoNative(pszPath, dwFileAttributes, out psfi, cbFileInfo, uFlags);
            }
            catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                psfi = new SHFILEINFO();
                lock (m_dictIcons)
                {
                    Icon l_icon;
                    if (!m_dictIcons.TryGetValue(pszPath, out l_icon))
                    {
                        l_icon = Icon.ExtractAssociatedIcon(pszPath);
                        m_dictIcons[pszPath] = l_icon;
                    }
                    psfi.hIcon = l_icon.Handle;
                }
                return (IntPtr)1;
            }
        }
    }
}
