/*
 * Exposes the most recently awakened factory of this type through a static instance set in Awake.
 */
using UnityEngine;

namespace SuperZombie {
	public class SparksFactory : ObjectFactory {
		public static SparksFactory instance;

		void Awake()
		{
			instance = this;
		}
	}
}
