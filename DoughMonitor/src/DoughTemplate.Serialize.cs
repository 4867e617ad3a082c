/*
 * Reads and writes a template as XML using XmlSerializer. Deserialize parses a file and then
 * builds the template's UI objects, because the XML does not carry them. If the XML cannot be read
 * into a template, it logs the error and returns null. Serialize writes to a folder derived from
 * the target path, under the template's own file name, and returns a boolean for success.
 */
using EvteRex.Extensions;
using log4net;
using Microsoft.Win32.SafeHandles;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace DoughMonitor
{
    public partial class DoughTemplate
    {                

            public static DoughTemplate Deserialize(string filename)
            {
                DoughTemplate template;

                var serializer = new XmlSerializer(typeof (DoughTemplate));
                try
                {
                    using (var reader = File.OpenText(filename))
                    {
                        // XmlSerializer reports malformed or mismatched XML as an
                        // InvalidOperationException, which the catch below handles; other
                        // exceptions, such as a missing file, reach the caller.
                        template = (DoughTemplate)serializer.Deserialize(reader);
                    }

                    // Members marked XmlIgnore come back unset, so the setup control, the menu
                    // item and the tooltip must be built after deserialization.
                    template.LoadControls();

                    return template;
                }
                catch (InvalidOperationException ex)
                {
                    log.Fatal("Deserialisation Error:", ex);
                }

                return null;
            }

            public static bool Serialize(DoughTemplate doughTemplate, string targetPath)
            {
            

                XmlSerializer serializer = new XmlSerializer(typeof(DoughTemplate));

                System.IO.FileInfo info = new System.IO.FileInfo(targetPath);
                string directory = "";
                    // A path with an extension is treated as a file and only its folder is kept,
                    // so the written name always comes from XmlFileName. Save passes
                    // XmlFullFilename, which yields the same file again. A path without an
                    // extension is used as the folder itself.
                    if (!string.IsNullOrEmpty(info.Extension))
                    {
                        directory = info.Directory.FullName;
                    }
                    else
                {
                    directory = Path.Combine(targetPath, "");
                }

                string filename = Path.Combine(directory, doughTemplate.XmlFileName);

                log.Debug("Saved as "+filename);

                // The writer is opened before the try, so only errors raised while serializing
                // turn into a false return.
                using (StreamWriter writer = File.CreateText(filename))
                    try
                    {
                        serializer.Serialize(writer, doughTemplate);

                        return true;
                    }
                    catch (Exception e)
                    {
                        log.Fatal("Serialization Exception:", e);
                        return false;
                    }
            }
    }
}
