// Stand-in for the Unity engine: the UnityEngine.UI namespace, which the scripts only name in using directives.
namespace UnityEngine.UI { internal static class NamespaceAnchor { } }
