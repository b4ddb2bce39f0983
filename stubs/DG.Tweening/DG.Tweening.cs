// Stand-in for the DOTween tween library: the scripts only name its namespace in a using
// directive and call nothing in it.
namespace DG.Tweening
{
}
