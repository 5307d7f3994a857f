// Namespaces of add-ons that the scripts import but use nothing from: empty stand-ins. A namespace
// exists in an assembly only through a type, hence one internal marker in each.
namespace DG.Tweening
{
    class Imported
    {
    }
}

namespace Holoville.HOTween
{
    class Imported
    {
    }
}

namespace Facebook.MiniJSON
{
    class Imported
    {
    }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    class Imported
    {
    }
}
