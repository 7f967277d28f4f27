/*
 * Exposes an Inspector-assigned array of sprites and adds no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class Atlas : MonoBehaviour {

    public Sprite[] sprite;
}
