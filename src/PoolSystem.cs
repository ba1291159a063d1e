/*
 * Keeps inactive prefab instances that survive scene loads and hands them out on request, creating
 * one more when empty while willGrow is true.
 */
using UnityEngine;
using System.Collections.Generic;

public class PoolSystem  {



	public List<GameObject> list;

	GameObject pooledObject;

	public bool willGrow = true;

	public PoolSystem(int size,  GameObject prefab)
	{
		pooledObject = prefab;

		list = new List<GameObject>();
		

		list.Clear();
		for (int i=0; i < size; i++)
		{
			AddItem();
		}
	}

	public void AddItem()
	{
		GameObject tempObj = GameObject.Instantiate(pooledObject);
		GameObject.DontDestroyOnLoad(tempObj);
		tempObj.SetActive(false);
		list.Add(tempObj);



	}

	/// <summary>
	/// Puts the object back at the end while GetObject takes from the front, so returned objects
	/// are reused last.
	/// </summary>
	public void DestroyObjectPool(GameObject obj)
	{

		list.Add(obj);
		obj.SetActive(false);

	}


	public GameObject GetObject()
	{
		if (list.Count == 0 && willGrow)
			AddItem();

		if ( list.Count > 0)
		{
			GameObject go;

			go = list[0];
			list.RemoveAt(0);
			go.SetActive(true);
			return go;
		}

		// Reached only when the pool is empty and willGrow is false.
		return null;
	}

	public void ClearPool()
	{
		for (int i = list.Count - 1 ; i >= 0; i--)
		{
			UnityEngine.GameObject.Destroy(list[i]);
			list.RemoveAt(i);
		}

		list = null;
	}



}
