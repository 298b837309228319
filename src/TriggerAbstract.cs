/*
 * Base class for objects that react when they are entered or looked at, and again when they are
 * left.
 */
using UnityEngine;

public abstract class TriggerAbstract : MonoBehaviour
{
    public abstract void TriggerEvent();
	public abstract void ExitTriggerEvent();

}
