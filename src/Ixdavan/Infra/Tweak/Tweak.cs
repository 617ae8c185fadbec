using System;
using System.Configuration;
using System.Globalization;

namespace Ixdavan.Infra.Tweak
{
    /// <summary>
    /// A setting read by its name from the appSettings of the program's configuration file. A
    /// missing entry gives the default written in code.
    /// </summary>
    public class Tweak<T>
    {
        private readonly string m_name;
        private readonly T m_defaultValue;

        public Tweak(string name, T defaultValue)
        {
            m_name = name;
            m_defaultValue = defaultValue;
        }

        public T Value
        {
            get
            {
                string configuredValue = ConfigurationManager.AppSettings[m_name];
                if (configuredValue == null)
                {
                    return m_defaultValue;
                }
                return (T)Convert.ChangeType(configuredValue, typeof(T), CultureInfo.InvariantCulture);
            }
        }
    }
}
