// Stand-in for the HWR weapon system asset: a launcher that counts its shots, and health.
using UnityEngine;

namespace HWRWeaponSystem;

public class WeaponLauncher : MonoBehaviour { public int shots; public void Shoot() => shots++; }

public class DamageManager : MonoBehaviour { public int HP = 100; }
