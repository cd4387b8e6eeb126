/*
 * Works out the program's folder and the icon-set folder beneath it, recomputing both on every
 * read.
 */
using System.Windows;
using System.IO;
using System.Reflection;
using System;

namespace Quasavel.Garsavo.VectorCustomDialogs.Application
{
    public static class IOManager
    {
        public static string ApplicationDirectory
        {
            get
            {
                string retValue;
                try
                {
                    // Any exception from the WPF resource-assembly lookup is swallowed and treated
                    // as a null result, so the CodeBase fallback runs instead.
                    retValue = Path.GetDirectoryName(System.Windows.Application.ResourceAssembly.Location);
                }
                catch (Exception)
                {
                    retValue = null;
                }
                if (null == retValue)
                {
                    retValue = Path.GetDirectoryName(Assembly.GetAssembly(typeof(IOManager)).CodeBase);
                    if (null != retValue && retValue.StartsWith("file"))
                        retValue = retValue.Substring(6);
                }
                return retValue;
            }
        }

        public static string ApplicationIconDirectory
        {
            // A null ApplicationDirectory concatenates as empty, leaving just \GARSAVOIconSet.
            get { return ApplicationDirectory + @"\GARSAVOIconSet"; }
        }
    }
}
