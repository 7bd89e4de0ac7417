// Stand-ins for plug-in namespaces that the game only imports and uses nothing from (an inspector
// attributes package, an unknown plug-in "LM", the generated code of two
// other UI packages): each only has to exist.
namespace Sirenix.OdinInspector
{
    /// <summary>Marks the namespace; nothing of it is used.</summary>
    public static class OdinInspectorNamespace
    {
    }
}

namespace LM
{
    /// <summary>Marks the namespace; nothing of it is used.</summary>
    public static class LMNamespace
    {
    }
}

namespace fui_common
{
    /// <summary>Marks the namespace of another UI package's generated code; nothing of it is used.</summary>
    public static class FuiCommonNamespace
    {
    }
}

namespace fui_maincity
{
    /// <summary>Marks the namespace of another UI package's generated code; nothing of it is used.</summary>
    public static class FuiMaincityNamespace
    {
    }
}
