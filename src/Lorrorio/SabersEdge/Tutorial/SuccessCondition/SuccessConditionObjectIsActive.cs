/*
 * Completes a step once a registered GameObject, or one of its children, is active on its own, as
 * activeSelf reports it, not activeInHierarchy.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionObjectIsActive : SuccessConditionBase
    {
        [SerializeField]
        private string _component;

        [SerializeField]
        private int _child;

        private GameObject go;

        void Start()
        {
            GenerateGo();
        }

        void GenerateGo()
        {
            go = RegisterComponent.GetGameObject(_component);
            // _child is one-based: 0 keeps the registered object, and 2 picks GetChild(1), the
            // second child.
            if(_child > 0)
            {
                go = go.transform.GetChild(_child-1).gameObject;
            }
        }

        void Update()
        {
            // Retries the lookup each frame until it yields an object.
            if(go == null)
            {
                GenerateGo();
                if(go == null)
                {
                    return;
                }
            }

            if(go.activeSelf)
            {
                Finish();
            }
        }
    }
}
