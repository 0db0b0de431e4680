// Stand-ins for Microsoft.Xna.Framework.Net and Microsoft.Xna.Framework.Storage, which MonoGame
// does not have. The game only names them in `using` lines, so they are empty.
namespace Microsoft.Xna.Framework.Net
{
}

namespace Microsoft.Xna.Framework.Storage
{
}
