/*
 * Builds one breakable part from prefabs. SetBrokenState draws _brokeCount entries from
 * _partsBroken with RemoveRandomItem. For each entry it puts the broken prefab under
 * CountBrokenSubParts randomly drawn parents, registers every AbstractBrokenPart inside them with
 * the GameController, and puts the unbroken prefab under the parents left over. SetNotBrokenState,
 * and SetBrokenState when _isInstantiateNotBroken is set, places unbroken prefabs under the
 * parents of the entries still in _partsBroken.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Com.Game
{
    public class BrokenPart_Init : MonoBehaviour
    {
        [SerializeField]
        private List<BrokenPart_InitData> _partsBroken;
        [SerializeField]
        private bool _isInstantiateNotBroken;
        [SerializeField]
        private bool _isLocalRotationZero;
        
        /// <summary>
        /// Set only by SetBrokenState; InitBroken needs it to register parts.
        /// </summary>
        private GameController _gameController;
        [SerializeField]
        private int _brokeCount = 1;

        public void SetBrokenState(GameController gameController)
        {
            _gameController = gameController;
            for (var i = 1; i <= _brokeCount; i++)
            {
                InitBroken(_partsBroken.RemoveRandomItem());
            }
            if(_isInstantiateNotBroken)
            {
                InitNotBroken();
            }
        }

        public void SetNotBrokenState()
        {
            InitNotBroken();
        }

        protected virtual void InitBroken(BrokenPart_InitData partBroken)
        {
            for (var i = 1; i <= partBroken.CountBrokenSubParts; i++)
            {
                var obj = InstantiatePrefab(partBroken.PartBroken, partBroken.PartParents.RemoveRandomItem());
                foreach (var brokenPart in obj.GetComponentsInChildren<AbstractBrokenPart>().ToList())
                {
                    _gameController.AddGameBrokenPart(brokenPart);
                }
            }
            // Parents drawn above were taken out of PartParents, so only the unbroken slots get
            // this prefab.
            foreach (var part in partBroken.PartParents)
            {
                InstantiatePrefab(partBroken.PartNotBroken, part);
            }
        }

        protected virtual void InitNotBroken()
        {
            // Entries drawn by SetBrokenState were taken out of this list, so their parents do not
            // receive a second copy.
            foreach (var part in _partsBroken)
            {
                foreach (var parent in part.PartParents)
                {
                    if (part.PartNotBroken != null)
                    {
                        InstantiatePrefab(part.PartNotBroken, parent);
                    }
                }
            }
        }

        private GameObject InstantiatePrefab(GameObject prefab, Transform parent)
        {
            GameObject instObject = null;
            if (prefab != null)
            {
                instObject = Instantiate(prefab) as GameObject;
                instObject.transform.parent = parent;
                // Keeps only the sign of the prefab's scale, so a mirrored prefab stays mirrored
                // at unit size; e.g. a scale of (-2, 0.5) becomes (-1, 1, 1).
                instObject.transform.localScale = new Vector3(Mathf.Sign(instObject.transform.localScale.x), Mathf.Sign(instObject.transform.localScale.y), 1);
                instObject.transform.localPosition = Vector3.zero;

                if(_isLocalRotationZero)
                {
                    instObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
                }
            }
            return instObject;
        }
    }

    [System.Serializable]
    public class BrokenPart_InitData
    {
        public GameObject PartNotBroken;
        public GameObject PartBroken;
        public List<Transform> PartParents;
        public int CountBrokenSubParts = 1;
    }
}
