// Stand-in for the DOTween library's namespace: the menu names it and uses nothing from it.
namespace DG.Tweening
{
}
