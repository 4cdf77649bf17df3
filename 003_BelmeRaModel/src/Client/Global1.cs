/*
 * One static token string, shared by all code in the process.
 */
namespace BelmeRa.Model.Client
{
    public class Global1
    {
        public static string TokenNo;
    }
}
