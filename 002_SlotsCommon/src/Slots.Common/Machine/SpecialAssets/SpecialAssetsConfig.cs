/*
 * Reads a feature flag and a list of popup names from package_ny.xml in the special-assets
 * storage, once at construction and again whenever the manager reports that file downloaded. A
 * download arrives as package_ny.xml_tmp, so the handler deletes the current file, renames the
 * temporary one into place, and reparses. Any exception while reading is swallowed, leaving
 * whatever was parsed up to that point.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Slots.Common.Machines
{
    public class SpecialAssetsConfig 
    {
        private readonly SpecialAssetsManager _specialAssetsManager;
        private List<string> _popupsTypes = new List<string>();

        public bool IsFeatureEnabled { get; private set; }

        public SpecialAssetsConfig(SpecialAssetsManager specialAssetsManager)
        {
            _specialAssetsManager = specialAssetsManager;
            _specialAssetsManager.OnPackageDownloaded += OnPackageDownloaded;

            ParseConfig("package_ny.xml");
        }

        private void ParseConfig( string fileName)
        {
            try
            {
                using (var stream = _specialAssetsManager.Storage.OpenRead(fileName))
                using (var reader = XmlReader.Create(stream))
                {
                    // Clearing only after the file opens means a missing file keeps the previous
                    // popup list, while a failure mid-parse leaves a partial one; IsFeatureEnabled
                    // is never reset here.
                    _popupsTypes.Clear();
                    while (reader.Read())
                    {
                        var exit = false;
                        switch(reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                if(reader.Name == "FeatureState")
                                    IsFeatureEnabled = reader.GetAttribute("Enabled") == "true";
                                if (reader.Name == "Popup")
                                    _popupsTypes.Add(reader.GetAttribute("Name"));
                                break;
                            case XmlNodeType.EndElement:
                                // Reading stops at the closing SpecialAssetsConfig tag, so
                                // elements after it are ignored.
                                if(reader.Name == "SpecialAssetsConfig")
                                    exit = true;
                                break;
                        }
                        if(exit)
                            break;
                    }
                }
            }
            catch(Exception )
            {
                
            }
        }        

        private void OnPackageDownloaded(string fileName)
        {
            // Other downloaded files belong to other consumers and are left untouched.
            if(fileName != "package_ny.xml")
                return;
                        
            _specialAssetsManager.Storage.DeleteFile(fileName);            
            _specialAssetsManager.Storage.RenameFile(fileName+"_tmp", fileName);            
            
            ParseConfig(fileName);

        }

        /// <summary>
        /// Returns the internal list itself, so a later reparse clears and refills the list callers
        /// already hold.
        /// </summary>
        public List<string> PopupsTypes
        {
            get { return _popupsTypes; }
        }
    }
}
