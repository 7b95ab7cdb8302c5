/*
 * Object factory whose only addition is a static instance set in Awake.
 */
using UnityEngine;

namespace SuperZombie
{
    public class BloodFactory : ObjectFactory
    {
        public static BloodFactory instance;

        void Awake()
        {
            instance = this;
        }
    }
}
