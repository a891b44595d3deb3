/*
 * Caches the list of other apps as an XML file in the cache folder and stores each app's icon as
 * an image keyed by the app title. On save, any previous file is deleted before the new XML is
 * written. On load, the file is deserialized with DTD processing prohibited and no resolver. Icon
 * calls go through ImageSerializator: check whether the cached icon exists, start a WWW load from
 * its path, then turn the loaded texture into a Sprite.
 */
using System.IO;
using System.Xml;
using System.Xml.Serialization;

using UnityEngine;

namespace Assets.Scripts.Com.Services.AnotherApps
{
    public class AnotherAppSerializator
    {
		private const string PathToAnotherAppsXmlFile = "/AnotherAppsCache.xml";

        #region XML menegemt

		public AnotherAppSerializator ()
		{
		}

        
        public static void SaveAppsToCache(AnotherApps dataToSerialize)
        {

            // Remove Old
            string filePath = CacheManager.CacheFolderPath + PathToAnotherAppsXmlFile;
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            // Create new

            XmlSerializer serializer = new XmlSerializer(typeof(AnotherApps));
            // Passing false opens the file in overwrite mode, and Close flushes the XML to disk.
            TextWriter textWriter = new StreamWriter(filePath, false);

            serializer.Serialize(textWriter, dataToSerialize);
            textWriter.Close();


        }


        public static AnotherApps LoadAppsFromCache()
        {

            string path = CacheManager.CacheFolderPath + PathToAnotherAppsXmlFile;


            // FileMode.Open throws when the file is missing, so callers should check that a cache
            // exists before loading.
            FileStream fileStream = new FileStream(path, FileMode.Open);

            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // With DTDs prohibited and no resolver, the reader never fetches external entities
            // while reading the cache.
            readerSettings.DtdProcessing = DtdProcessing.Prohibit;
            readerSettings.XmlResolver = null;
            XmlReader xmlReader = XmlReader.Create(fileStream, readerSettings);

            XmlSerializer serializer = new XmlSerializer(typeof(AnotherApps));
            AnotherApps loadedObject = (AnotherApps)serializer.Deserialize(xmlReader);
            xmlReader.Close();
            fileStream.Close();

            return loadedObject;
        }


        #endregion

        #region Image manegment

        
        
        public static void SaveAppIcon(AnotherApp app, WWW appIconWWW)
        {
            ImageSerializator.SaveImage(GetFileName(app), appIconWWW.texture, true);
        }

        public static WWW StartLoadAppIcon(AnotherApp app)
        {
            // Returns a WWW that has only started loading. Its texture is usable only after the
            // request finishes, and it is then passed to LoadAppIcon.
            return new WWW(ImageSerializator.GetImagePathForLoad(GetFileName(app)));
        }

        public static Sprite LoadAppIcon(Texture2D appIconCashe)
        {

            return ImageSerializator.LoadSpriteFromTexture(appIconCashe, 0.5f);
        }

        public static bool IsAppIconCacheExist(AnotherApp app)
        {
            return ImageSerializator.IsImageExists(GetFileName(app));
        }

        private static string GetFileName(AnotherApp app)
        {
            // The file name is built only from the title. For example, the title "Maze" gives
            // "icon_Maze", so two apps with the same title share one icon file.
            return "icon_" + app.title;
        }

        #endregion



    }
}
