/*
 * play sends winAnim to five children named "findEffect (0)" to "findEffect (4)". The messages are
 * staggered 0.1, 0.3, 0.1, 0.4 and 0.2 seconds apart, so the last one fires 1.1 s after play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WinAnimScr : MonoBehaviour
{
    public void play()
    {
        StartCoroutine("playWinAnim");
    }

    IEnumerator playWinAnim()
    {
        yield return new WaitForSeconds(0.1f);
        // If a child with this name is missing, Find returns null and the call throws, ending the
        // sequence at that point.
        transform.Find("findEffect (0)").SendMessage("winAnim");
        yield return new WaitForSeconds(0.3f);
        transform.Find("findEffect (1)").SendMessage("winAnim");
        yield return new WaitForSeconds(0.1f);
        transform.Find("findEffect (2)").SendMessage("winAnim");
        yield return new WaitForSeconds(0.4f);
        transform.Find("findEffect (3)").SendMessage("winAnim");
        yield return new WaitForSeconds(0.2f);
        transform.Find("findEffect (4)").SendMessage("winAnim");
    }
}
