// Stand-in for Sirenix Odin Inspector (editor attributes). src imports the namespace but names none
// of its attributes, so this only makes the namespace exist.
namespace Sirenix.OdinInspector
{
    internal class OdinInspectorNamespace
    {
    }
}
