/*
 * Forwards each non-empty URL it receives to IxnetecConnect.RecieveDataConnect.
 */
using UnityEngine;

public class MyUrlReceiver : MonoBehaviour
{
    private void OnOpenUrl(string url)
    {
        if (!string.IsNullOrEmpty(url))
        {
            IxnetecConnect.RecieveDataConnect(url);
        }
    }
}
