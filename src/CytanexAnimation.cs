/*
 * Makes this object follow _attachPoint by copying that point's world position every frame,
 * leaving rotation and scale alone.
 */
using UnityEngine;

public class CytanexAnimation : MonoBehaviour
{
    #region Public Variables


    [SerializeField] private Transform _attachPoint;

    #endregion

    #region Cached Variables

    private Transform _selfTransform;

    #endregion

    #region Mono Behaviour


    void Start()
    {
        _selfTransform = transform;
    }

    void Update()
    {
        _selfTransform.position = _attachPoint.position;
    }

    #endregion


}
