/*
 * Dresses a city block by randomly hiding some of its five chimneys, which are taken as its first
 * five children in order.
 */
using UnityEngine;

public class CityBlock : MonoBehaviour
{

    GameObject chimney1, chimney2, chimney3, chimney4, chimney5, Pine;
    void Awake()
    {
        // GetChild throws if fewer than five children exist, and child order decides which object
        // each field holds.
        chimney1 = transform.GetChild(0).gameObject;
        chimney2 = transform.GetChild(1).gameObject;
        chimney3 = transform.GetChild(2).gameObject;
        chimney4 = transform.GetChild(3).gameObject;
        chimney5 = transform.GetChild(4).gameObject;
    }

    void InitAllChemneys()
    {
        chimney5.SetActive(true);
        chimney4.SetActive(true);
        chimney3.SetActive(true);
        chimney2.SetActive(true);
        chimney1.SetActive(true);
    }

    public void Initialize()
    {
        // All chimneys are switched back on first, so hiding from an earlier call does not carry
        // into this one.
        InitAllChemneys();
        // The x scale is copied from y, making the scale uniform; for example, (2, 3) becomes (3,
        // 3).
        this.transform.localScale = new Vector2(this.transform.localScale.y, this.transform.localScale.y);
        if(Random.Range(0,1) == 1)
        {
            this.transform.localScale = new Vector2(this.transform.localScale.x, this.transform.localScale.y * -1);
        }
        // The int overload excludes the maximum, giving 0 to 9, one per case. Every case hides at
        // least one chimney: 3 hides chimneys 1 to 3, and 9 hides all five.
        int random = Random.Range(0, 10);
        switch (random)
        {
            case 0:
                chimney1.SetActive(false);  
                break;
            case 1:
                chimney2.SetActive(false);
                break;
            case 2:
                chimney2.SetActive(false);
                chimney1.SetActive(false);
                break;
            case 3:
                chimney3.SetActive(false);
                chimney2.SetActive(false);
                chimney1.SetActive(false);
                break;
            case 4:
                chimney4.SetActive(false);
                chimney3.SetActive(false);
                chimney2.SetActive(false);
                chimney1.SetActive(false);
                break;
            case 5:
                chimney4.SetActive(false);
                break;
            case 6:
                chimney3.SetActive(false);
                break;
            case 7:
                chimney4.SetActive(false);
                chimney3.SetActive(false);
                break;
            case 8:
                chimney5.SetActive(false);
                break;
            case 9:
                chimney5.SetActive(false);
                chimney4.SetActive(false);
                chimney3.SetActive(false);
                chimney2.SetActive(false);
                chimney1.SetActive(false);
                break;
        }
    }
}
