/*
 * Builds pools of block, ghost and flag objects, either all at once or spread over frames, and
 * keeps the pool object alive across scene loads. Block pools are keyed by prefab name in
 * poolLinks, and doneLoading turns true only once every pool exists. Update watches the smoothed
 * frame rate and resizes batchLoad, which sets how many block objects AsyncInit adds before
 * yielding a frame. LinkGc and the two getters hand the current GameController to pooled objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PoolBlockItem
{
    public GameObject blockPrefab;
    public int qty = 16;
}

public class BlockPool : MonoBehaviour
{
    public Dictionary<string, PoolSystem> poolLinks = new Dictionary<string, PoolSystem>();

    public PoolSystem poolGhosts, poolFlags;
    public int qtyGhost = 8, qtyFlag = 5;
    public bool doneLoading = false;
    public int batchLoad = 1, minBatchLoad = 1, maxBatchLoad = 150;

    public PoolBlockItem[] blockPrefabs;
    public GameObject ghostPrefab, flagPrefab;
    private GameController gc;

    //fps
    private float fps, deltaTime;
    private bool slowDownLoad = false;

    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
        // If InstantLoad already ran, the pools exist and the coroutine is skipped.
        if (!doneLoading)
        {
            StartCoroutine(AsyncInit());
        }
    }

    public void LinkTakeGhostParticle()
    {
        GameObject goTGP = GameObject.Find("TakeGhostParticle");

        // This needs a pool keyed "Block" whose objects all carry a Block component;
        // GameObject.Find returns null when no object has that name.
        foreach (GameObject block in poolLinks["Block"].list)
        {
            block.GetComponent<Block>().SetTakeGhostParticle(goTGP);
        }
    }
    public void LinkGc(GameController gcParam)
    {
        gc = gcParam;
        foreach (KeyValuePair<string, PoolSystem> pool in poolLinks)
        {
            foreach (GameObject block in pool.Value.list)
            {
                block.GetComponent<BlockBase>().gController = gc;
            }
        }
        foreach (GameObject ghost in poolGhosts.list)
        {
            ghost.GetComponent<BlackGhost>().gameController = gc;
        }
        foreach (GameObject flag in poolFlags.list)
        {
            flag.GetComponent<Flag>().gameController = gc;
        }
    }
    public GameObject GetFlagLink()
    {
        GameObject link = poolFlags.GetObject();
        link.GetComponent<Flag>().gameController = gc;
        return link;
    }
    public GameObject GetPoolLink(string type)
    {
        // An unknown type throws KeyNotFoundException. The controller is set again here, so
        // objects handed out after LinkGc also get it.
        GameObject link = poolLinks[type].GetObject();
        link.GetComponent<BlockBase>().gController = gc;
        return link;
    }

    public void InstantLoad()
    {
        for (int i = 0; i < blockPrefabs.Length; i++)
        {
            PoolSystem psys = new PoolSystem(blockPrefabs[i].qty, blockPrefabs[i].blockPrefab);
            // Dictionary.Add throws on a second prefab with the same name.
            poolLinks.Add(blockPrefabs[i].blockPrefab.name, psys);
        }
        poolGhosts = new PoolSystem(qtyGhost, ghostPrefab);
        poolFlags = new PoolSystem(qtyFlag, flagPrefab);
        doneLoading = true;
    }

    IEnumerator AsyncInit()
    {
        int batchCount = 0;
        for (int i = 0; i < blockPrefabs.Length; i++)
        {
            PoolSystem psys = new PoolSystem(0, blockPrefabs[i].blockPrefab);
            for (int ii = 0; ii < blockPrefabs[i].qty; ii++)
            {
                psys.AddItem();
                // batchCount carries over between prefabs and is checked after each add. With
                // batchLoad 3, items one to three pass straight through, and the fourth is added
                // before the coroutine yields and counting restarts at 1.
                if (batchCount >= batchLoad)
                {
                    yield return null;
                    batchCount = 0;
                }
                batchCount++;
            }

            poolLinks.Add(blockPrefabs[i].blockPrefab.name, psys);
        }
        poolGhosts = new PoolSystem(0, ghostPrefab);

        for (int i = 0; i < qtyGhost; i++)
        {
            poolGhosts.AddItem();
            yield return null;
        }

        poolFlags = new PoolSystem(0, flagPrefab);
        for (int i = 0; i < qtyFlag; i++)
        {
            poolFlags.AddItem();
            yield return null;
        }
        doneLoading = true;
    }

    void Update()
    {
        // This is an exponential average of frame time that moves 10% toward the latest delta each
        // frame; fps under 25 means the average is above 0.04 s.
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
        fps = 1.0f / deltaTime;

        if (fps < 25)
        {

            if (batchLoad > minBatchLoad)
            {
                batchLoad -=3;
            }
        }
        else
        {
            if (batchLoad < maxBatchLoad)
            {
                batchLoad +=3;
            }
        }
    }
}
