/*
 * Plain parameter holder with auto-properties. It does not derive from ModelBase, so its setters
 * make no SetValue call.
 */
using BelmeRa.Model;
using System.ComponentModel.DataAnnotations;
namespace BelmeRa.Model.Masters
{
    public class PromotersStockParam
    {
		public int NFIRMNUMBER  {get;set;}
        public string CLIENTBOID {get;set;}
        public string FileName {get;set;}
        public string Icfiledirectory {get;set;}
    }
}
