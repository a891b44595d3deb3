using System.IO;
using UnityEngine;

namespace Assets.Scripts.Com.Services
{
    public class ImageSerializator
    {
        public static bool IsImageExists(string fileName)
        {
            return File.Exists(GetImageFullPath(fileName));
        }

        public static void SaveImage(string fileName, Texture2D image, bool isReloaded)
        {
            string imagePath = GetImageFullPath(fileName);
            // An existing file is kept unless isReloaded is true, in which case it is deleted and
            // rewritten with the new encoding.
            if (IsImageExists(fileName))
            {
                if (isReloaded)
                {
                    File.Delete(imagePath);
                    byte[] content = image.EncodeToPNG();
                    File.WriteAllBytes(imagePath, content);
                }
            }
            else
            {
                byte[] content = image.EncodeToPNG();
                File.WriteAllBytes(imagePath, content);
            }
        }

        public static string GetImagePathForLoad(string fileName)
        {
            return "file://" + GetImageFullPath(fileName);
        }

        public static Sprite LoadSpriteFromTexture(Texture2D image, float pixelPerMeter)
        {
            // The rectangle covers the whole texture and the pivot is its center. A 512-pixel-wide
            // texture at 100 pixels per unit spans 5.12 units.
            return Sprite.Create(image, new Rect(0, 0, image.width, image.height), new Vector2(0.5f, 0.5f), pixelPerMeter);
        }

        private static string GetImageFullPath(string fileName)
        {
            return CacheManager.CacheFolderPath + "/" + fileName + ".png";
        }
    }
}
