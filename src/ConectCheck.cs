/*
 * Reads Unity's reported internet reachability and logs the connection kind. Only when the network
 * is unreachable does it also open the connecting popup. Check is static, so it needs no instance.
 */
using UnityEngine;

public class ConectCheck : MonoBehaviour
{
    public static void Check() {
        switch (Application.internetReachability)
        {
            case NetworkReachability.NotReachable:
                Popup_Connecting.View();
                Debug.Log ("ネットワークには到達不可");
                break;
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                Debug.Log ("キャリアデータネットワーク経由で到達可能");
                break;
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                Debug.Log ("Wifiまたはケーブル経由で到達可能");
                break;
        }
    }
}
