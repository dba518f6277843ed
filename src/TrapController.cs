/*
 * Drives a trap built from several TrapElement nodes joined by laser objects. The trap slides
 * downward every frame and switches itself off once it falls below a y limit that Awake picks from
 * typeTrap. OnEnable and OnDisable keep WaveManager's enemy count matched to the trap's active
 * state. SetInfoElement copies one stat entry into every node, revives the nodes and lasers, then
 * activates the trap. When a node's HP runs out, the node calls CheckTrap, which turns off each
 * laser attached to any dead node.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrapController : MonoBehaviour
{
    /// <summary>
    /// Selects the stat entry used by SetInfoElement; the laser layout and exit height come from
    /// typeTrap instead.
    /// </summary>
    public int type;
    public List<TrapElement> listTrap;
    public List<GameObject> listLaser;
    public TypeTrap typeTrap;
    public float speed;
    public int score, hp,attack;
    /// <summary>
    /// World y below which Update deactivates the trap; it stays 0 for any typeTrap value outside
    /// the three handled cases.
    /// </summary>
    private float posDie;
    public Vector3 pos;

    private void Awake()
    {
        switch (typeTrap)
        {
            case TypeTrap.TYPE1:
                posDie = -4.5f;
                break;
            case TypeTrap.TYPE2:
                posDie = -4.5f;
                break;
            case TypeTrap.TYPE3:
                posDie = -6.5f;
                break;
            default:
                break;
        }
    }

    private void OnEnable()
    {
        // With no WaveManager present the trap is simply not counted.
        if (WaveManager.instance != null)
        {
            WaveManager.instance.countEnemy += 1;
        }
    }

    private void OnDisable()
    {
        if (WaveManager.instance != null)
        {
            WaveManager.instance.countEnemy -= 1;
        }
    }
    /// <summary>
    /// Types 1 to 7 read enemy entries 24 to 30 (entry = type + 23, so type 3 reads entry 26). Any
    /// other type keeps the current stats. Every node gets the same stats and is alive again.
    /// </summary>
    public void SetInfoElement()
    {
        switch (type)
        {
            case 1:
                score = LoadJson.instance.enemyDetail.enemy[24].score;
                hp = LoadJson.instance.enemyDetail.enemy[24].health;
                attack = LoadJson.instance.enemyDetail.enemy[24].attack;
                break;
            case 2:
                score = LoadJson.instance.enemyDetail.enemy[25].score;
                hp = LoadJson.instance.enemyDetail.enemy[25].health;
                attack = LoadJson.instance.enemyDetail.enemy[25].attack;
                break;
            case 3:
                score = LoadJson.instance.enemyDetail.enemy[26].score;
                hp = LoadJson.instance.enemyDetail.enemy[26].health;
                attack = LoadJson.instance.enemyDetail.enemy[26].attack;
                break;
            case 4:
                score = LoadJson.instance.enemyDetail.enemy[27].score;
                hp = LoadJson.instance.enemyDetail.enemy[27].health;
                attack = LoadJson.instance.enemyDetail.enemy[27].attack;
                break;
            case 5:
                score = LoadJson.instance.enemyDetail.enemy[28].score;
                hp = LoadJson.instance.enemyDetail.enemy[28].health;
                attack = LoadJson.instance.enemyDetail.enemy[28].attack;
                break;
            case 6:
                score = LoadJson.instance.enemyDetail.enemy[29].score;
                hp = LoadJson.instance.enemyDetail.enemy[29].health;
                attack = LoadJson.instance.enemyDetail.enemy[29].attack;
                break;
            case 7:
                score = LoadJson.instance.enemyDetail.enemy[30].score;
                hp = LoadJson.instance.enemyDetail.enemy[30].health;
                attack = LoadJson.instance.enemyDetail.enemy[30].attack;
                break;
            default:
                break;
        }

        // Stats are written before any node is enabled because TrapElement.OnEnable refills
        // currentHP from health; reversing the order would start nodes with the previous stats.
        for (int i = 0; i < listTrap.Count; i++)
        {
            listTrap[i].health = hp;
            listTrap[i].score = score;
            listTrap[i].attack = attack;
            // A node that died on the trap's last use comes back, with every laser.
            listTrap[i].isDie = false;
            listTrap[i].gameObject.SetActive(true);
        }
        for (int i = 0; i < listLaser.Count; i++)
        {
            listLaser[i].SetActive(true);
        }
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Called by a dying node after it sets isDie. Each layout rechecks every node, so lasers
    /// already off are just set off again. TYPE1 needs two nodes and one laser, TYPE2 three nodes
    /// and two lasers, and TYPE3 four nodes and four lasers, or the indexing throws.
    /// </summary>
    public void CheckTrap()
    {
        switch (typeTrap)
        {
            case TypeTrap.TYPE1:
                if (listTrap[0].isDie || listTrap[1].isDie)
                    listLaser[0].SetActive(false);
                break;
            case TypeTrap.TYPE2:
                // TYPE2 is a chain: laser 0 links nodes 0 and 1, laser 1 links nodes 1 and 2, so
                // the middle node cuts both.
                if (listTrap[0].isDie)
                    listLaser[0].SetActive(false);
                if (listTrap[1].isDie)
                {
                    listLaser[0].SetActive(false);
                    listLaser[1].SetActive(false);
                }
                if (listTrap[2].isDie)
                    listLaser[1].SetActive(false);
                break;
            case TypeTrap.TYPE3:
                // TYPE3 is a ring: laser 0 joins nodes 0 and 1, laser 1 nodes 1 and 2, laser 2
                // nodes 2 and 3, and laser 3 nodes 3 and 0.
                if (listTrap[0].isDie)
                {
                    listLaser[0].SetActive(false);
                    listLaser[3].SetActive(false);
                }
                if (listTrap[1].isDie)
                {
                    listLaser[0].SetActive(false);
                    listLaser[1].SetActive(false);
                }
                if (listTrap[2].isDie)
                {
                    listLaser[2].SetActive(false);
                    listLaser[1].SetActive(false);
                }
                if (listTrap[3].isDie)
                {
                    listLaser[2].SetActive(false);
                    listLaser[3].SetActive(false);
                }
                break;
            default:
                break;
        }
    }
    private void Update()
    {
        // Moves in local space at speed units per second; at speed 2 and 60 frames per second it
        // drops about 0.033 each frame.
        transform.Translate(Vector3.down * speed * Time.deltaTime);
        if (transform.position.y < posDie)
        {
            gameObject.SetActive(false);
        }
    }
}
