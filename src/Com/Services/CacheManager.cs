/*
 * Makes sure an "AppCache" folder exists under the platform's persistent data path when this
 * component wakes. It also exposes that folder's path statically for other services, such as the
 * image cache.
 */
using System.IO;
using UnityEngine;

namespace Assets.Scripts.Com.Services
{
    public class CacheManager : MonoBehaviour
    {
        private const string CacheFolderName = "AppCache";

        public static string CacheFolderPath
        {
            get { return Application.persistentDataPath + "/" + CacheFolderName; }
        }

        void Awake()
        {
            // The folder is created only when it is missing, so cached files survive across
            // launches.
            if (!Directory.Exists(CacheFolderPath))
            {
                Directory.CreateDirectory(CacheFolderPath);
            }
        }
    }
}
