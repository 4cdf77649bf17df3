/*
 * Exposes CourierMasterSC in this namespace as a courier search row, adding no members.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model
{
    public class CourierDetailsSC : BelmeRa.Model.Masters.CourierMasterSC
    {

    }
}
