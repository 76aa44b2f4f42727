// Example host: stands in for the solver's native DLL, which calls BelsaNexClass step by step
// (ImpStep_Initialization, ImpStep_Registry, ImpStep_DisplayForm). It does the host's part only.
using System;
using System.Text;
using BelsaNex;

namespace BelsaNexExample
{
    static class Program
    {
        [STAThread]
        static unsafe int Main(string[] args)
        {
            // Thirteen arguments are needed, one for each StepInitialize parameter in the order
            // the usage line prints; any other count prints the usage line and exits with 1.
            if (args.Length != 13)
            {
                Console.Error.WriteLine("usage: BelsaNexExample displayanyway product serialnumber barrieroption conicoption nonlinearoption globaloption mipoption spoption days trialdays licenseusage licensesize");
                return 1;
            }
            int[] n = new int[13];
            for (int i = 0; i < 13; i++)
            {
                // Indices 2, 11 and 12 are the serial number, licence usage and licence size,
                // which stay strings; int.Parse throws on any other argument that is not a whole
                // number.
                if (i != 2 && i != 11 && i != 12)
                    n[i] = int.Parse(args[i]);
            }
            // The strings reach BelsaNexClass as a native caller hands them: null-terminated ANSI bytes.
            byte[] serial = Ansi(args[2]), usage = Ansi(args[11]), size = Ansi(args[12]);

            BelsaNexClass bn = new BelsaNexClass();
            // The arrays are pinned only while StepInitialize runs; the pointers are not valid
            // after the block.
            fixed (byte* pSerial = serial, pUsage = usage, pSize = size)
            {
                bn.StepInitialize(n[0], n[1], (sbyte*)pSerial, n[3], n[4], n[5], n[6], n[7], n[8], n[9], n[10],
                                  (sbyte*)pUsage, (sbyte*)pSize);
            }
            int check = bn.StepRegistry(3);
            Console.WriteLine("StepRegistry(3): {0}, language: {1}", check, bn.sht_Language);
            // The dialog shows when the check returns 2 or when displayanyway (n[0]) is 1, so
            // displayanyway=1 shows it even after a check that returned 0.
            if (check == 2 || n[0] == 1)
            {
                Console.WriteLine("StepDisplayForm: {0}", bn.StepDisplayForm());
                Console.WriteLine("Register: {0}, Never: {1}, Cancel: {2}, Sent1Fail0: {3}",
                                  bn.blnButtonRegister, bn.blnButtonNever, bn.blnButtonCancel, bn.ReturnSent1Fail0);
                // The buttons become the StepRegistry argument. Register with ReturnSent1Fail0 of
                // 1 gives 1, and Never gives 0. Anything else gives 2: Cancel, or Register whose
                // send failed (blnButtonRegister true but ReturnSent1Fail0 0).
                int set = (bn.blnButtonRegister && bn.ReturnSent1Fail0 == 1) ? 1 : bn.blnButtonNever ? 0 : 2;
                Console.WriteLine("StepRegistry({0}): {1}", set, bn.StepRegistry(set));
            }
            return 0;
        }

        static byte[] Ansi(string s)
        {
            // The appended "\0" is the terminator that native strings carry; Encoding.Default is
            // the ANSI code page on .NET Framework but UTF-8 on .NET Core.
            return Encoding.Default.GetBytes(s + "\0");
        }
    }
}
