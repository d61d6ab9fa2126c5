/*
 * Shows and hides four panels from button callbacks. Each Btnclick variant activates one panel,
 * and the BackBtnclick variant with the same suffix (none, 1, 2 or 4) deactivates it. The panels
 * are independent, so opening one does not close another.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Taptostart : MonoBehaviour
{

    public GameObject Testpanel,GameplayPanel,Mainpanel,MainMenuPanel;

    public void Btnclick4()
    {

        MainMenuPanel.SetActive(true);

    }
    public void BackBtnclick4()
    {

        MainMenuPanel.SetActive(false);

    }

    public void Btnclick()
    {

        Testpanel.SetActive(true);

    }
    public void BackBtnclick()
    {

        Testpanel.SetActive(false);

    }

    public void Btnclick2()
    {

       Mainpanel.SetActive(true);

    }
    public void BackBtnclick2()
    {

        Mainpanel.SetActive(false);

    }
    public void Btnclick1()
    {

        GameplayPanel.SetActive(true);

    }
    public void BackBtnclick1()
    {

        GameplayPanel.SetActive(false);

    }
}
