/*
 * Shows one of three pages at a time. Each Open method activates its own page and deactivates the
 * other two, so buttons can switch between them freely.
 */
using UnityEngine;

public class FlipPage : MonoBehaviour
{
    public GameObject page1;
    public GameObject page2;
    public GameObject page3;

    public void Open1()
    {
        page1.SetActive(true);
        page2.SetActive(false);
        page3.SetActive(false);
    }

    public void Open2()
    {
        page1.SetActive(false);
        page2.SetActive(true);
        page3.SetActive(false);
    }

    public void Open3()
    {
        page1.SetActive(false);
        page2.SetActive(false);
        page3.SetActive(true);
    }
}
