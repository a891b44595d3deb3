/*
 * Applies a localized entry to a tk2d text mesh once, in Awake. The entry is looked up by key,
 * then the current font, position, scale and text are set and committed. Position and base scale
 * come from the entry unless the component forces its own values; either way, the scale is
 * multiplied by the current language's factor. If the key finds no entry or the object has no text
 * mesh, nothing changes.
 */
using UnityEngine;

namespace Assets.Scripts.Com.Services.Localization
{
    public class LocalizationLabel : MonoBehaviour
    {
        [SerializeField]
        private LocalizationKey _key;

        [SerializeField]
        private bool _isForcedParams;

        [SerializeField]
        private bool _isLineSpacingFix;

        [SerializeField]
        private Vector2 _forcedPos = new Vector2(0.0f, 0.0f);

        [SerializeField]
        private float _forcedScale = 1.0f;

        private void Awake()
        {
            var localizationObject = LocalizationManager.GetLocalizationObjectByKey(_key);

            if (localizationObject != null)
            {
                tk2dTextMesh tk2DTextMesh = GetComponent<tk2dTextMesh>();

                if (tk2DTextMesh != null)
                {
                    tk2DTextMesh.font = LocalizationManager.CurrentFont;

                    if (!_isForcedParams)
                    {
                       // Only x and y are replaced; z is kept from the current position.
                       tk2DTextMesh.transform.localPosition = new Vector3(localizationObject.Position.x, localizationObject.Position.y, tk2DTextMesh.transform.localPosition.z);
                       // Example: entry scale 2 with factor 0.8 gives 1.6 on x and y, with z fixed
                       // at 1.
                       tk2DTextMesh.scale = new Vector3(localizationObject.FontScale * LocalizationManager.CurrentLocalization.FontScaleKoef, localizationObject.FontScale * LocalizationManager.CurrentLocalization.FontScaleKoef, 1.0f);
                    }
                    else
                    {
                        tk2DTextMesh.transform.localPosition = new Vector3(_forcedPos.x, _forcedPos.y, tk2DTextMesh.transform.localPosition.z);
                        tk2DTextMesh.scale = new Vector3(_forcedScale * LocalizationManager.CurrentLocalization.FontScaleKoef, _forcedScale * LocalizationManager.CurrentLocalization.FontScaleKoef, 1.0f);
                    }

                    tk2DTextMesh.text = localizationObject.Text;

                    if (_isLineSpacingFix)
                    {
                        if (LocalizationManager.CurrentLocalization.Language == LocalizationLanguage.fr_FR || LocalizationManager.CurrentLocalization.Language == LocalizationLanguage.de_DE)
                        {
                            // Set only when the flag is on and the language is French or German;
                            // other languages keep their spacing.
                            tk2DTextMesh.LineSpacing = -0.33f;
                        }
                    }

                    // Pushes the changes made above to the mesh.
                    tk2DTextMesh.Commit();
                }
            }
        }
    }
}
