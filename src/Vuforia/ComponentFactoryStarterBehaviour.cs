/*
 * On Awake, runs every declared instance method of this type that carries the FactorySetter
 * attribute. The only such method here installs a new VuforiaBehaviourComponentFactory as
 * BehaviourComponentFactory.Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// Used to start the ComponentFactory.
    /// This behaviour is automatically attached to the VuforiaBehaviour
    /// </summary>
    public class ComponentFactoryStarterBehaviour : MonoBehaviour
    {
        #region MONOBEHAVIOUR_METHODS

        void Awake()
        {
            // find the public/private methods marked with the [FactorySetter] attribute, and call those methods.
            var methods = GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | 
                BindingFlags.DeclaredOnly).ToList();
            // Collects both non-public and public declared methods, so private setters like the
            // one below are found.
            methods.AddRange(GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly));
            foreach (var method in methods)
            {
                var attributes = method.GetCustomAttributes(true);
                // A method carrying the attribute more than once is invoked once per attribute.
                foreach (var attribute in attributes)
                {
                    if (attribute is FactorySetter)
                    {
                        // Binds the method to this instance as a parameterless void Action, so
                        // FactorySetter methods must take no arguments and return nothing.
                        var act = Delegate.CreateDelegate(typeof(Action), this, method) as Action;
                        if (act != null)
                            act();
                    }
                }
            }
        }

        #endregion // MONOBEHAVIOUR_METHODS


        #region PRIVATE_METHODS

        [FactorySetter]
        private void SetBehaviourComponentFactory()
        {
            Debug.Log("Setting BehaviourComponentFactory");
            BehaviourComponentFactory.Instance = new VuforiaBehaviourComponentFactory();
        }

        #endregion
    }
}
