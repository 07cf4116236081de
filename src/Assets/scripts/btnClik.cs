/*
 * Reloads the scene at build index 0 when yenidenBasla is called.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class btnclik : MonoBehaviour
{
    public void yenidenBasla()
    {
        SceneManager.LoadScene(0);
    }
}
