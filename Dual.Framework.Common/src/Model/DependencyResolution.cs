/*
 * Process-wide holder of a Unity container built from the "unityResolver" configuration section,
 * used to resolve types or to inject into existing objects. The first read of Instance runs Setup,
 * which loads the section's first container element into a new UnityContainer. Resolve and BuildUp
 * forward straight to that container. Dispose disposes the container, while the static instance
 * stays in place.
 */
using System;
using Unity;
using Microsoft.Practices.Unity.Configuration;
using System.Configuration;
using System.Web;

namespace Dual.Framework.Common.Model {
    public class DependencyResolution : IDisposable {
        private static DependencyResolution _registry;
        private static readonly object _registryLock = new object();
        private UnityContainer _container = null;

        private DependencyResolution(bool setup){
            if (setup) {
                Setup();
            }
        }

        private void Setup() {
            UnityConfigurationSection section;

            // A missing section throws. Only the first container element is used; when the section
            // has none, _container stays null.
            section = (UnityConfigurationSection)ConfigurationManager.GetSection("unityResolver");
            if (section != null) {
                if (section.Containers.Count > 0) {
                    UnityContainerElement container = (section.Containers)[0];

                    if (container != null) {
                        _container = new UnityContainer();
                        container.Configure(_container);
                    }
                }
            } else {
                throw new Exception("Não há configurações de Policy");
            }
        }

        public static DependencyResolution Instance {
            // Created lazily on first access, under a lock so concurrent first calls build one
            // container.
            get {
                lock (_registryLock) {
                    if (_registry == null)
                        _registry = new DependencyResolution(true);
                }

                return _registry;
            }
        }

        public UnityContainer Container { get { return _container; } }

        private object InnerBuildUp(Type t, object existing) {
            return _container.BuildUp(t, existing);
        }

        private T InnerResolve<T>() {
            return _container.Resolve<T>();
        }

        private object InnerResolve(Type type) {
            return _container.Resolve(type);
        }

        /// <summary>
        /// Runs Unity's build-up on an object created elsewhere, filling its injection points from
        /// the configured registrations, and returns the built-up object.
        /// </summary>
        public object BuildUp(Type t, object existing) {
            return InnerBuildUp(t, existing);
        }

        public void Dispose() {
            _container.Dispose();
        }

        public T Resolve<T>() {
            return this.InnerResolve<T>();
        }

        public object Resolve(Type type) {
            return InnerResolve(type);
        }
    }
}
