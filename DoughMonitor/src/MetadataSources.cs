/*
 * Holds the lists of choices for dough type, storage origin, packaging and dilution, each paired
 * with a default value, and moves them to and from XML with XmlSerializer. The localizing
 * constructor fills the lists in English or German, then at once writes them to a culture-suffixed
 * file under Resources in the current directory. Deserialize reads such a file back, and Save
 * writes the current lists to the path held in the application settings. The three file operations
 * share one static log4net logger and let failures propagate to the caller.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace DoughMonitor
{
    [Serializable()]
    public class MetadataSources
    {
        //The serialization class for the lists of accessible metadata elements.
        //Fields if no other localisation is requested, Field values is initialized in de constructor
        public string LocalizationString { get; set; }
        /// <summary>
        /// Default choice for DoughType. In every list set in this class, the default is also one
        /// of that list's entries.
        /// </summary>
        public string DoughTypeStandard { get; set; }
        public System.Collections.ObjectModel.Collection<string> DoughType { get; set; }
        public string StorageOriginStandard { get; set; }
        public System.Collections.ObjectModel.Collection<string> StorageOrigin { get; set; }
        public string PackagingStandard { get; set; }
        public System.Collections.ObjectModel.Collection<string> Packaging { get; set; }
        public string DilutionStandard { get; set; }
        public System.Collections.ObjectModel.Collection<string> Dilution { get; set; }

        /// <summary>
        /// Logger named after MetadataSources, shared by all instances and by the static methods.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType); // Logger instance 

        /// <summary>
        /// Leaves every property null. XmlSerializer needs a public parameterless constructor to
        /// build instances while reading a file.
        /// </summary>
        public MetadataSources()
        {
        }

        /// <summary>
        /// With true, fills the English lists. With false, acts like the parameterless constructor
        /// and leaves everything null. Nothing is written to disk.
        /// </summary>
        public MetadataSources(bool initialization)
        {
            if (initialization)
            {
                this.Initialize();
            }
        }

        /// <summary>
        /// Fills the lists for the given culture and then overwrites the matching file, so
        /// constructing one has a side effect on disk. Example: "de-DE" gives the German lists and
        /// Resources/MetaDataSource.de-DE.xml. "fr" or null falls to the default branch, which
        /// gives the English lists and Resources/MetaDataSource.xml.
        /// </summary>
        public MetadataSources(string localization)
        {
            string currentDir = Directory.GetCurrentDirectory();
            string resourcesPath = Path.Combine(currentDir, "Resources");
            string localizedFilePath = "";
            // Only exact, case-sensitive matches select a branch, so "en-US" or "DE" take the
            // default branch.
            switch (localization)
            {
                case "en":
                case "en-GB":
                    this.Initialize();
                    // The dot is added here so the default branch can use an empty suffix and
                    // yield the plain file name.
                    localization = "."+localization;
                    break;
                case "de":
                case "de-DE":
                    // The German lists are set inline rather than through Initialize. They keep
                    // the same entry counts as the English lists: 3, 6, 8 and 4.
                    this.DoughTypeStandard = "Standard";
                    this.DoughType = new System.Collections.ObjectModel.Collection<string>(new string[]{"Standard", 
                                                                        "Zucker", 
                                                                        "Sonstige"});
                    this.StorageOriginStandard = "frisch";
                    this.StorageOrigin = new System.Collections.ObjectModel.Collection<string>(new string[]{"frisch", 
                                                                        "1T35°C", 
                                                                        "eigenes Rückstellmuster",
                                                                        "Kundenmuster",
                                                                        "gefroren",
                                                                        "Sonstige"});
                    this.PackagingStandard = "Nutsche";
                    this.Packaging = new System.Collections.ObjectModel.Collection<string>(new string[]{"Nutsche",
                                                                        "Trennsepariert/Flüssig ungewaschen", 
                                                                        "Flüssig gewaschen",
                                                                        "Pfund",
                                                                        "Würfel",
                                                                        "Block",
                                                                        "Beutel",
                                                                        "Sonstige"});
                    this.DilutionStandard = "Nicht Zutreffend";
                    this.Dilution = new System.Collections.ObjectModel.Collection<string>(new string[]{"Vor Verdünnung", 
                                                                        "Nach Verdünnung", 
                                                                        "keine Verdünnung",
                                                                        "Nicht Zutreffend"});
                    localization = "."+localization;
                    break;
                default:
                    localization = "";
                    this.Initialize();
                    break;

            }
            // The Resources folder must already exist, or File.CreateText in Serialize throws
            // DirectoryNotFoundException.
            localizedFilePath = Path.Combine(resourcesPath, "MetaDataSource" + localization + ".xml");

            // Writes the lists of this culture to its localized file.
            Serialize(localizedFilePath, this);
            log.Debug("Localisation MetaDataSource xmlFile:" + localizedFilePath);

        }

        /// <summary>
        /// Sets the English lists and defaults. It is used by the bool constructor and by the
        /// English and fallback branches of the localizing constructor. Each call replaces the
        /// collections with new instances.
        /// </summary>
        private void Initialize()
        {
            this.DoughTypeStandard = "standard";
            this.DoughType = new System.Collections.ObjectModel.Collection<string>(new string[]{"standard", 
                                                                        "sugar",
                                                                        "other"});
            this.StorageOriginStandard = "fresh";
            this.StorageOrigin = new System.Collections.ObjectModel.Collection<string>(new string[]{"fresh", 
                                                                        "1T35°C",
                                                                        "own samples",
                                                                        "customer sample",
                                                                        "frozen",
                                                                        "other"});
            this.PackagingStandard = "strainer";
            this.Packaging = new System.Collections.ObjectModel.Collection<string>(new string[]{"strainer",
                                                                        "separated/liquid unwashed", 
                                                                        "liquid washed",
                                                                        "pound",
                                                                        "cube",
                                                                        "block",
                                                                        "bag",
                                                                        "other"});
            this.DilutionStandard = "not applicable";
            this.Dilution = new System.Collections.ObjectModel.Collection<string>(new string[]{"pre dilution", 
                                                                        "post dilution", 
                                                                        "no dilution", 
                                                                        "not applicable"});
        }
        /// <summary>
        /// Reads a whole MetadataSources object from an XML file. A missing file raises
        /// FileNotFoundException, which is not caught or logged here.
        /// </summary>
        public static MetadataSources Deserialize(string fileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(MetadataSources));
            try
            {
                using (StreamReader file = File.OpenText(fileName))
                {
                    return (MetadataSources)serializer.Deserialize(file);
                }
            }
            catch (InvalidOperationException e)
            {
                // XmlSerializer wraps parse errors in InvalidOperationException, so the inner
                // exception holds the real cause. The bare throw keeps the original stack trace.
                log.Error( "Deserialisation Failed: ", e.InnerException);
                throw;
            }
        }

        /// <summary>
        /// Writes the object as XML and replaces any existing file. It returns true on success and
        /// never returns false, because every serializer error is logged as fatal and rethrown.
        /// </summary>
        public static bool Serialize(string fileName, MetadataSources metadata)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(MetadataSources));
            using (StreamWriter file = File.CreateText(fileName))
            {
                try
                {
                    serializer.Serialize(file, metadata);
                    return true;
                }
                catch (Exception x)
                {
                    log.Fatal("Serialization Error", x);
                    throw;
                }
            }
        }
        /// <summary>
        /// Writes this instance to the file named by the MetaDataSourceFile application setting.
        /// </summary>
        public bool Save()
        {
            return MetadataSources.Serialize(DoughMonitor.Properties.Settings.Default.MetaDataSourceFile, this);
        }
    }
}
