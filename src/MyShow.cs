/*
 * Decides at start whether this GameObject stays visible, based on the curqudao string and the
 * channel in Constant.instance.qudao. The object is first hidden, then each case turns it back on
 * only when its channel test passes. Any curqudao value not listed, including an empty one, leaves
 * it hidden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MyShow : MonoBehaviour
{
    public string curqudao;
    void Start()
    {
        // Deactivating itself does not stop Start from finishing, so the switch below still runs
        // and can turn the object back on.
        gameObject.SetActive(false);
        switch (curqudao)
        {
            case "libao":
                if (Constant.instance.qudao == Constant.QuDaoType.HUAWEI)
                    gameObject.SetActive(true);
                break;
            case "moregame":
                if (Constant.instance.qudao == Constant.QuDaoType.OPPO)
                    gameObject.SetActive(true);
                break;
            // The close, yinsi and gonggao cases share one rule: shown on every channel except the
            // one that shows libao.
            case "close":
                 if(Constant.instance.qudao != Constant.QuDaoType.HUAWEI)
                    gameObject.SetActive(true);

                break;
            case "yinsi":
                if (Constant.instance.qudao != Constant.QuDaoType.HUAWEI)
                    gameObject.SetActive(true);

                break;
            case "gonggao":
                if (Constant.instance.qudao != Constant.QuDaoType.HUAWEI)
                    gameObject.SetActive(true);

                break;
            // kefu is shown on two specific channels, and each writes its own text into the first
            // Text found on this object or its children; on any other channel it stays hidden.
            case "kefu":
                if (Constant.instance.qudao == Constant.QuDaoType.OPPO_YINGYONG)
                {
                    gameObject.SetActive(true);
                    gameObject.GetComponentInChildren<Text>().text = "客服QQ：10000001";
                }
                    
                if (Constant.instance.qudao == Constant.QuDaoType.VIVO)
                {
                    gameObject.SetActive(true);
                    gameObject.GetComponentInChildren<Text>().text = "客服QQ：10000002";
                }

                break;
            default:
                
                break;
        }
    }

    void Update()
    {

    }
}
