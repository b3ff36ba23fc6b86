/*
 * Keeps reusable inactive instances of the prefabs and matches them by name. When autoPreload is
 * set, Awake runs PreloadObjects to fill list. Pool hands back an inactive instance whose name
 * equals the prefab's, or instantiates a new one. DestroyObject and DestroyObjects take instances
 * out of list and destroy them. list is only created by PreloadObjects, so that call must come
 * before Pool or Create.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPooler : MonoBehaviour {
	public GameObject[] prefabs;
	[HideInInspector]
	public List<GameObject> list;					
	public Transform parent;								
	public int noOfPreloadObjects = 1;						
	public bool autoPreload = true;

	[HideInInspector]
	public GameObject firstPrefab
	{
		get
		{
			return this.prefabs[0];
		}
	}

	void Awake()
	{
		if(this.autoPreload)
		{
			this.PreloadObjects();
		}
	}

	public void PreloadObjects()
	{
		// Replaces any earlier list without destroying the objects it held.
		this.list = new List<GameObject>();

		int length = this.prefabs.Length;
		// With 2 prefabs and noOfPreloadObjects 3, six inactive instances are created.
		for( int i = 0; i < length; i++) 							
		{
			for(int j = 0; j < this.noOfPreloadObjects; j++)
			{
				this.Create(this.prefabs[i]);
			}
		}
	}

	/// <summary>
	/// The object comes back still inactive, and the caller must activate it. Because matching is
	/// by name, an active object is never handed out twice.
	/// </summary>
	public GameObject Pool(GameObject prefab)
	{
		for( int i = 0; i < this.list.Count; i++) 							
		{
			if(!this.list[i].activeSelf && prefab.name == this.list[i].name)
			{
				return this.list[i];
			}
		}

		return this.Create(prefab);
	}

	public GameObject PoolRandomly()
	{
		return this.Pool(this.prefabs[Random.Range(0, this.prefabs.Length)]);
	}

	public GameObject PoolFirstPrefab()
	{
		return this.Pool(this.prefabs[0]);
	}

	public GameObject PoolPrefab(int prefabNumber)
	{
		return this.Pool(this.prefabs[prefabNumber]);
	}
		
	GameObject Create(GameObject prefab)
	{
		GameObject createdObject = Instantiate(prefab);
		// Instantiate appends "(Clone)" to the name, so the prefab's name is copied back to keep
		// the name match in Pool working.
		createdObject.name = prefab.name;
		createdObject.transform.parent = this.parent;
		createdObject.SetActive(false);
		this.list.Add(createdObject);

		return createdObject;
	}

	public void DestroyObject(GameObject obj)
	{
		this.list.Remove(obj);
		Destroy(obj);
	}

	public void DestroyObjects()
	{
		for( int i = 0; i < this.list.Count; i++)
		{
			Destroy(this.list[i]);
		}

		this.list.Clear();
	}
}
