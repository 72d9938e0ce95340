using UnityEngine;

/// <summary>
/// A paged scroll that snaps to one page at a time: the main menu's game modes or the shop's VIP
/// planes. Each page is a child of content, pageWidth apart.
/// </summary>
public class SnapScroll : MonoBehaviour
{
    public ScrollContent scrollContent;
    public RectTransform content;
    public float pageWidth = 1080f;
    public int _currentPage;

    public void NextPage()
    {
        GoToPage(_currentPage + 1);
    }

    public void PreviousPage()
    {
        GoToPage(_currentPage - 1);
    }

    public void GoToPage(int page)
    {
        _currentPage = Mathf.Clamp(page, 0, content.childCount - 1);
        content.anchoredPosition = new Vector2(-_currentPage * pageWidth, content.anchoredPosition.y);

        if (scrollContent == ScrollContent.gameModes)
        {
            ModeSelector.instance.SelectMode(_currentPage);
        }
        else
        {
            VIPPlaneSelector.instance.OnSelectPlane(_currentPage);
        }
    }
}
