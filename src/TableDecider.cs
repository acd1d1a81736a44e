using UnityEngine;
using System.Net.Mime;

public class TableDecider : MonoBehaviour {
    public GameObject[] tables; 
	// Use this for initialization
	void Start () {
        // A gpNumber below 2 enables the first table, otherwise the second table.
        if(ItemsEconomy.instance.gpNumber < 2)
        {
            tables[0].SetActive(true);
    
        }else
        {
            tables[1].SetActive(true);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
