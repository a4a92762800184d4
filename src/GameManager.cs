/*
 * Tracks which of seven sheep are alive, keeps the living ones chained behind the monk, toggles
 * pause with Escape, and loads an ending scene. In level 2, Start reads a sheep count from the
 * "CountSheepNumber" object and removes every sheep past it. Update checks the live count each
 * frame, and at zero it shows the fade and loads scene 3 after three seconds. sheepDead relinks
 * the follow chain whenever a sheep dies. finish waits six seconds and then loads scene 5 if all
 * seven survived, otherwise scene 4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Indexed in parallel with sheep and sheepBlood; it has seven entries, so sheepSize must not
    /// exceed 7.
    /// </summary>
    public bool[] isSheepLive = new bool[7] { true, true, true, true, true, true, true };
    public int sheepSize = 7;
    public GameObject[] sheep;
    public GameObject[] sheepBlood;
    public GameObject monk;
    public int level = 1;
    public GameObject pausePanel;
    public bool isPasue;
    public GameObject evilPanel;
    public GameObject boatPanel;

    public GameObject fadeOut;

    void Start()
    {
        if (level == 2)
        {
            // Sheep at indices from count upward are hidden and killed; e.g. count 4 removes
            // indices 4, 5 and 6, relinking the chain after each one.
            int count = GameObject.Find("CountSheepNumber").GetComponent<countSheep>().sheepNumber;

            for (var i = 0; i < sheepSize; i++)
            {
                if (i >= count)
                {
                    sheep[i].SetActive(false);
                    sheepDead(i);
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so while no sheep live the fade stays on and badEnd is started
        // again on each frame.
        if (countSheepNum() == 0) {
            fadeOut.SetActive(true);
            StartCoroutine("badEnd");
        }
        // Escape toggles pause only while neither the evil panel nor the boat panel is showing.
        if (!evilPanel.activeSelf && !boatPanel.activeSelf)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                isPasue = !isPasue;
            }
        }
        if (isPasue)
        {
            pausePanel.SetActive(true);
            // WaitForSeconds runs on scaled time, so the fadeOuts and badEnd delays stall while
            // paused.
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
            pausePanel.SetActive(false);
        }

    }

    public void sheepDead(int index)
    {
        isSheepLive[index] = false;
        bool first = true;
        int previous = 0;

        // The first living sheep follows the monk and each later living sheep follows the previous
        // living one; e.g. with index 1 dead among 0 to 3, 0 follows the monk, 2 follows 0 and 3
        // follows 2.
        for (var i = 0; i < sheepSize; ++i)
        {
            if (isSheepLive[i] == true)
            {
                if (first)
                {
                    sheep[i].GetComponent<follow1>().lineTarget = monk;
                    first = false;
                    previous = i;
                }
                else
                {
                    sheep[i].GetComponent<follow1>().lineTarget = sheep[previous];
                    previous = i;
                }
            }
        }

    }

    public void addLife()
    {
        for (var i = 0; i < sheepSize; ++i)
        {
            if (isSheepLive[i] == false)
            {
                continue;
            }
            // Dead sheep are skipped, so only living sheep gain health.
            sheepBlood[i].GetComponent<BloodBarController>().addHealth();
        }
    }

    public int countSheepNum()
    {
        int cnt = 0;
        // Counts over all seven entries, whatever sheepSize holds.
        for(var i = 0; i < 7; ++i)
        {
            if (isSheepLive[i])
                ++cnt;
        }
        return cnt;
    }

    public void deadRandomOne()
    {
        // Marks the lowest-index living sheep dead, but does not call sheepDead, so the follow
        // chain is not relinked and the object stays active.
        for (var i = 0; i < sheepSize; ++i)
        {
            if (isSheepLive[i])
            {
                isSheepLive[i] = false;
                return;
            }
        }
    }

    public void finish()
    {
        // The coroutine is started by its name string, so renaming fadeOuts would break this call.
        StartCoroutine("fadeOuts");
    }

    IEnumerator fadeOuts()
    {
        yield return new WaitForSeconds(6);
        fadeOut.SetActive(true);
        // Scene 5 loads only when all seven sheep are alive; any loss leads to scene 4.
        if (countSheepNum() == 7){
            SceneManager.LoadScene(5);
        }
        else{
            SceneManager.LoadScene(4);
        }
    }

    IEnumerator badEnd()
    {
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene(3);
    }

}
