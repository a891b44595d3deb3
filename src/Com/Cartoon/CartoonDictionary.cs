/*
 * Maps numeric cartoon ids to movie file names and plays the matching movie full screen. The table
 * is fixed and static. ShowCartoonById takes the first entry with the given id and does nothing
 * for an id not in the table, such as -1 or 0.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Com.Cartoon
{
    public class CartoonData
    {
        public int Id;
        public string Path;

        public CartoonData(int id, string path)
        {
            Id = id;
            Path = path;
        }
    }

    public class CartoonDictionary
    {
        /// <summary>
        /// Ids run 1 to 16, one per file; because lookup takes the first match, a repeated id would
        /// leave the later entry unreachable.
        /// </summary>
        private static List<CartoonData> _cartoons = new List<CartoonData>()
        {
            new CartoonData(1, "about_wacoom cleaner.mp4"),
            new CartoonData(2, "about_cascet.mp4"),
            new CartoonData(3, "about_flashligth.mp4"),
            new CartoonData(4, "about_ship.mp4"),
            new CartoonData(5, "about_camera.mp4"),
            new CartoonData(6, "about_fan.mp4"),
            new CartoonData(7, "about_fridge.mp4"),
            new CartoonData(8, "about_mixer.mp4"),
            new CartoonData(9, "about_oven.mp4"),
            new CartoonData(10, "about_washin nachine.mp4"),
            new CartoonData(11, "about_computer.mp4"),
            new CartoonData(12, "about_aqurium.mp4"),
            new CartoonData(13, "about_headphones.mp4"),
            new CartoonData(14, "about_keyboard.mp4"),
            new CartoonData(15, "about_phone.mp4"),
            new CartoonData(16, "about_bell.mp4"),
        };

        public static void ShowCartoonById(int id)
        {
            var cartoon = _cartoons.FirstOrDefault(a => a.Id == id);

            if (cartoon != null)
            {
                UnityEngine.Debug.Log("Play cartoon " + cartoon.Path);
                // Plays the file on a black background with the Hidden control mode, so no
                // playback controls are shown.
                Handheld.PlayFullScreenMovie(cartoon.Path, Color.black, FullScreenMovieControlMode.Hidden);
            }
        }
    }
}
