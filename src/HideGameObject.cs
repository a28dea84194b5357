/*
 * Deactivates the assigned GameObject when hideObject is called; Main does nothing.
 */
using UnityEngine;
using System;

[Serializable]
public class HideGameObject : MonoBehaviour
{
	public GameObject @object;
	public virtual void hideObject ()
	{
		@object.SetActive(false);
	}


	public virtual void Main ()
	{
	}

}
