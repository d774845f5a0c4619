/*
 * Forwards three UI button clicks to the matching methods on the shared Constant.instance and
 * holds no logic of its own.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MyButtonClick : MonoBehaviour
{
    public void onMoreGameClick()
    {
        Constant.instance.jumpGame();
    }

    public void onExitGameClick()
    {
        Constant.instance.exit();
    }

    public void onYSClick()
    {
        Constant.instance.clickYS();
    }
}
