// Stand-in for TextMeshPro (namespace TMPro): src only imports the namespace and uses none of its types.
namespace TMPro { }
