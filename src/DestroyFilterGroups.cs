/*
 * Destroys every child of the assigned object; the destruction itself completes at frame end.
 */
using UnityEngine;
using System;

[Serializable]
public class DestroyFilterGroups : MonoBehaviour
{
	public GameObject @object;
	public virtual void destroyFilterGroups ()
	{
		for (var i = 0; i < @object.transform.childCount; i++) {
			Destroy(@object.transform.GetChild(i).gameObject);
		}
	}


	public virtual void Main ()
	{
	}

}
