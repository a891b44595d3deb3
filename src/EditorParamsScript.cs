using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// скрипт для параметов, необходимых в редакторе
/// </summary>
public class EditorParamsScript : MonoBehaviour
{
    /// <summary>
    /// список префабов, которые можно преобразовать в объекты
    /// </summary>
    public List<GameObject> _prefabs;

}
