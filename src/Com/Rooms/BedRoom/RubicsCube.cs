/*
 * Gives each face sprite a random color from its side's palette, once at Start and again on every
 * interaction.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Com.Rooms.BedRoom
{
    public class RubicsCube : InteractiveObject
    {
        [SerializeField] private List<tk2dSprite> _frontSrites;
        [SerializeField] private List<tk2dSprite> _backSrites;
        [SerializeField] private List<Color> _frontSritesColors = new List<Color>();
        [SerializeField] private List<Color> _backSritesColors = new List<Color>();

        private void Start()
        {
            ChangeColors();
        }

        protected override void StartAnim()
        {
            ChangeColors();
        }

        /// <summary>
        /// Picks independently per sprite, so repeated and unchanged colors are possible. A palette
        /// must be non-empty whenever its sprite list has entries, since an empty palette makes
        /// index 0 out of range.
        /// </summary>
        private void ChangeColors()
        {
            foreach (var sprite in _frontSrites)
            {
                sprite.color = _frontSritesColors[Random.Range(0, _frontSritesColors.Count)];
            }

            foreach (var sprite in _backSrites)
            {
                sprite.color = _backSritesColors[Random.Range(0, _backSritesColors.Count)];
            }
        }
    }
}
