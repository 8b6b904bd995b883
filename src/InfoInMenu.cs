/*
 * Base for menu entries identified by id; subclasses define what Open shows.
 */
using UnityEngine;

public abstract class InfoInMenu : MonoBehaviour {

	public string id;

	public abstract void Open();
}
