using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Eden.Share.Extensions
{
    public static class FormExtension
    {
        /// <summary>
        /// Collects descendants of type T at any depth with an explicit stack, so deep trees do not
        /// recurse. The starting control is never included, and the order is not the on-screen
        /// order.
        /// </summary>
        public static List<T> GetControls<T>(this Control form)
        {
            List<T> myControls = new List<T>();
            Stack<Control.ControlCollection> stack = new Stack<Control.ControlCollection>();

            Control.ControlCollection controlCol = form.Controls;
            stack.Push(controlCol);

            while (stack.Count > 0)
            {
                controlCol = stack.Pop();
                myControls.AddRange(controlCol.OfType<T>());

                // Modifying a collection inside a foreach loop causes an InvalidOperationException. 
                // A for-next loop could be used instead. 
                foreach (Control control in controlCol)
                {
                    stack.Push(control.Controls);
                }
            }

            return myControls;
        }

        public static List<T> GetControls<T>(this Form form)
        {
            return GetControls<T>((Control)form);
        }

        /// <summary>
        /// Post-order: each control's children come before the control itself. The owner of the
        /// collection is not returned.
        /// </summary>
        public static IEnumerable<Control> All(this Control.ControlCollection controls)
        {
            //We must first return the children so we reverse the traversal method
            foreach (Control control in controls)
            {
                //Iterate through all the children controls
                foreach (var grandChild in All(control.Controls))
                    yield return grandChild;

                //Return the control being enumerated in this function call
                yield return control;
            }
        }

    }
}
