/*
 * Saves the user's log-collection choices as a DataContract-serialized file in a per-user local
 * app data folder, and reads them back. Reading returns the loaded choices only if they
 * deserialize and pass Validate, and otherwise returns null.
 */
using System;
using System.IO;
using Ixdavan.Infra.IO.Serialization;
using Ixdavan.Zalrolin.Common.LogCollection;

namespace LogCollectorGui
{
    public class LogCollectorClientStorage
    {
        // Stored in User Directory, Need to leave '%localappdata%' like that and let the .NET to expand it
        private const string c_dataDirAbstract = @"%localappdata%\IxdavanLogCollector";
        private const string c_dataFileName = @"SavedData.xml";

        public void SaveLogCollectionData(LogCollectorGuiUserChoices userData)
        {
            string dataDir = Environment.ExpandEnvironmentVariables(c_dataDirAbstract);
            // The result is the expanded local app data folder followed by
            // \IxdavanLogCollector\SavedData.xml.
            string dataFull = dataDir + @"\" + c_dataFileName;

            // File.Create does not create missing folders, so the folder is made first. I/O errors
            // in this method are not caught and reach the caller.
            if (!Directory.Exists(dataDir))
            {
                Directory.CreateDirectory(dataDir);
            }

            // File.Create overwrites any existing file, so each save replaces the previous one
            // completely.
            using (FileStream fs = File.Create(dataFull))
            {
                SerializationUtils.DataContractSerialize<LogCollectorGuiUserChoices>(userData).CopyTo(fs);
            }
        }

        public LogCollectorGuiUserChoices TryReadLogCollectionData()
        {
            // A missing file, unreadable data, or an exception from Validate all return null, so
            // callers must treat null as "no usable saved data".
            try
            {
                string dataDir = Environment.ExpandEnvironmentVariables(c_dataDirAbstract);
                string dataFull = dataDir + @"\" + c_dataFileName;
                using (FileStream fs = File.OpenRead(dataFull))
                {
                    LogCollectorGuiUserChoices loaded = SerializationUtils.DataContractDeserialize<LogCollectorGuiUserChoices>(fs);
                    loaded.Validate();
                    return loaded;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
