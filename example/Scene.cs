/*
 * Wires the charm feature together outside the engine and drives it from the console. The
 * constructor writes each component's private serialized fields by reflection. It then calls Awake
 * on the feature before Start on the controller, the order the engine uses, so the collection is
 * built and handed to the controller first. Main prints the state, reads lines such as
 * "CharmFeature OnCollect 7", invokes the named public method and prints the state again.
 */
using System;
using System.Linq;
using System.Reflection;
using Features.Charm;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public class Scene
    {
        public readonly Text CharmAvailableText = new Text();
        public readonly Text CharmUsedText = new Text();
        public readonly GameObject PopUp = new GameObject();
        public readonly CharmController Controller = new CharmController();
        public readonly CharmFeature Feature = new CharmFeature();

        public Scene()
        {
            Set(Controller, "CharmAvailableText", CharmAvailableText);
            Set(Controller, "_availableCharmsPopUp", PopUp);
            Set(Controller, "_charmUsedText", CharmUsedText);
            Set(Feature, "_charmController", Controller);
            // The tests' numbers assume this threshold of 3; for example, collecting 7 banks 2
            // charms.
            Set(Feature, "_threshold", 3);
            Call(Feature, "Awake");
            Call(Controller, "Start");
        }

        public string Show()
        {
            return "Banked: " + CharmAvailableText.text + (PopUp.activeSelf ? ", pop-up open, using " + CharmUsedText.text : ", pop-up closed");
        }

        private static void Set(object component, string field, object value)
        {
            // GetField looks only at non-public instance fields, so a name that matches none gives
            // null and SetValue then throws.
            component.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(component, value);
        }

        private static void Call(object component, string method)
        {
            component.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(component, null);
        }

        public static void Main()
        {
            var scene = new Scene();
            Console.WriteLine(scene.Show());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                // The first word must equal a component's type name exactly; an empty line or an
                // unknown name leaves component null.
                var component = new object[] { scene.Controller, scene.Feature }.FirstOrDefault(c => c.GetType().Name == words.FirstOrDefault());
                var method = words.Length > 1 ? component?.GetType().GetMethod(words[1]) : null;
                var parameters = method?.GetParameters();
                // A null component or method, or a word count that doesn't match the parameter
                // count, is reported and skipped instead of invoked.
                if (parameters == null || parameters.Length != words.Length - 2)
                {
                    Console.WriteLine("No such method: " + line);
                    continue;
                }
                method.Invoke(component, parameters.Select(p => Convert.ChangeType(words[2], p.ParameterType)).ToArray());
                Console.WriteLine(scene.Show());
            }
        }
    }
}
