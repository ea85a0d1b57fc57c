// Stand-ins for the minimap asset and the follow camera script: only the targets they follow.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour { public GameObject m_Target; }

public class FollowCamera : MonoBehaviour { public GameObject Target; }
