/*
 * Declares a model class that has no members or attributes.
 */
using System.ComponentModel.DataAnnotations;

namespace BelmeRa.Model
{
    public class ValidationModel
    {
    }
}
