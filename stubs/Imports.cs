// Stand-ins for DG.Tweening and ProgressBar: the scripts only import them.
namespace DG.Tweening
{
}

namespace ProgressBar
{
}
