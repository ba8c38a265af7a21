using System;

namespace ZBTools
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
        }
    }
}
