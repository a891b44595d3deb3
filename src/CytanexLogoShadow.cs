using UnityEngine;

public class CytanexLogoShadow : MonoBehaviour
{
    #region Public Variables

    [SerializeField] private tk2dSprite _shadow;

    #endregion

    /// <summary>
    /// Not called from the code; likely reached by name, so renaming it can break that link.
    /// </summary>
    private void ShowShadow()
    {
        _shadow.ShowFromAlpha(0.5f);
    }
}
