/*
 * Gives each form one shared default instance. Reading Forms.Form1 or Forms.Form2 returns the same
 * object while it lives, and creates a fresh one after it has been disposed.
 */
using Microsoft.VisualBasic.Devices;
using System.Windows.Forms;

namespace EYE_AM.My
{
    // Visual Basic's My namespace, with only the members the program calls.
    internal static class MyProject
    {
        private static readonly Computer m_Computer = new Computer();
        private static readonly MyForms m_MyForms = new MyForms();

        internal static Computer Computer
        {
            get
            {
                return m_Computer;
            }
        }

        internal static MyForms Forms
        {
            get
            {
                return m_MyForms;
            }
        }

        // The default instance of each form, made anew once the last one is disposed.
        internal sealed class MyForms
        {
            private Form1 m_Form1;
            private Form2 m_Form2;

            public Form1 Form1
            {
                get
                {
                    m_Form1 = Create__Instance__(m_Form1);
                    return m_Form1;
                }
            }

            public Form2 Form2
            {
                get
                {
                    m_Form2 = Create__Instance__(m_Form2);
                    return m_Form2;
                }
            }

            /// <summary>
            /// Only a null or disposed instance is replaced; otherwise the same object comes back,
            /// so a form fetched right after Show is the one on screen.
            /// </summary>
            private static T Create__Instance__<T>(T Instance) where T : Form, new()
            {
                if (Instance == null || Instance.IsDisposed)
                {
                    return new T();
                }

                return Instance;
            }
        }
    }
}
