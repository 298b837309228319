/*
 * StartGame loads the scene named GameSpace in place of the current one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
public void StartGame()
{
SceneManager.LoadScene("GameSpace");
}
}
