// Stand-in for NcDetachObject (an effect-kit component that holds an effect object detached from its parent):
// keeps the linked object.
using UnityEngine;

public class NcDetachObject : MonoBehaviour {
    public GameObject m_LinkGameObject;
}
