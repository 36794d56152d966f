// Asset stand-in (not the real lightning effect): a name placeholder so the scripts' using line resolves.
using UnityEngine;

namespace DigitalRuby.LightningBolt
{
	public class LightningBoltScript : MonoBehaviour
	{
	}
}
