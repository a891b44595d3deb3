/*
 * Loads a background prefab by type from Resources and places it under a given transform at zero
 * local position and unit scale. It then publishes the prefab's GameBGOptions component in a
 * static field. The type-to-path table is static; a type not in the table loads nothing and leaves
 * BGOptions as it was.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Com.Game
{
    public class GameBGData
    {
        public GameBGType TypeBG;
        public string ResourcesPath;

        public GameBGData(GameBGType typeBG, string resourcesPath)
        {
            TypeBG = typeBG;
            ResourcesPath = resourcesPath;
        }
    }

    public class GameBGDictionary : MonoBehaviour
    {
        private static List<GameBGData> _BGS = new List<GameBGData>
        {
            new GameBGData(GameBGType.common, "Game/BGs/commonBG"),
            new GameBGData(GameBGType.bath, "Game/BGs/bathroomBG"),
            new GameBGData(GameBGType.cabinet, "Game/BGs/cabinetBG"),
            new GameBGData(GameBGType.laboratory, "Game/BGs/laboratoryBG"),
        };

        /// <summary>
        /// Options of the background loaded most recently, replaced on each load that finds a table
        /// entry; null if that prefab has no GameBGOptions.
        /// </summary>
        public static GameBGOptions BGOptions;

        public static void LoadBG(GameBGType bgType, Transform parent)
        {
            var bg = _BGS.FirstOrDefault(a => a.TypeBG == bgType);

            if (bg != null)
            {
                var loadBG = Instantiate(Resources.Load(bg.ResourcesPath)) as GameObject;
                // Setting parent this way keeps the world transform, which is why local position
                // and scale are reset right after.
                loadBG.transform.parent = parent;
                loadBG.transform.localPosition = Vector3.zero;
                loadBG.transform.localScale = Vector3.one;
                BGOptions = loadBG.GetComponent<GameBGOptions>();
            }
        }
    }
}
