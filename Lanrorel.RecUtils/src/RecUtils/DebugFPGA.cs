/*
 * An internal class with no members; it declares only the type.
 */
namespace Lanrorel.RecUtils
{
    class DebugFPGA
    {

    }
}
