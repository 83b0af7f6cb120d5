// Stand-ins for the two camera image effects that MainGame switches off on small machines; there is
// no renderer here, so they only keep their enabled state.
using UnityEngine;

public class BloomAndFlares : MonoBehaviour { }

public class ContrastStretchEffect : MonoBehaviour { }
