/*
 * Entry point that runs MainStandAloneForm as the application's main window.
 */
using System;
using System.Windows.Forms;

namespace NetCallerIDStandAlone
{
  static class Program
  {
    [MTAThread]
    static void Main()
    {
      Application.Run(new MainStandAloneForm());
    }
  }
}
