// Stand-in for the Fungus dialogue library: only the broadcast that src/ calls. The flowcharts that
// would answer a message are scene data and are not written; the message is kept for the host.
using UnityEngine;

namespace Fungus
{
    public class Flowchart : MonoBehaviour
    {
        public static void BroadcastFungusMessage(string messageName)
        {
            Engine.messages.Add(messageName);
            Debug.Log("Fungus message: " + messageName);
        }
    }
}
