// Stand-in for the in-game console asset's namespaces. The game imports Opencoding.Console and
// Opencoding.CommandHandlers and uses nothing from them; a namespace needs a type in it for the
// imports to resolve, hence one empty placeholder in each.
namespace Opencoding.Console
{
    internal static class Placeholder { }
}

namespace Opencoding.CommandHandlers
{
    internal static class Placeholder { }
}
