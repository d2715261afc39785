/*
 * Field data types stored in a byte, each mapped by DisplayAttribute to a .NET type name in
 * Description and a short name.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Model
{
    /// <summary>
    /// Tipo de dados para informação de campos
    /// </summary>
    public enum TipoDado : byte
    {        
        [Display(ShortName = "Int32", Description = "System.Int32")]
        Inteiro = 1,

        [Display(Name="Alfanumérico", ShortName = "String", Description = "System.String")]
        Alfanumerico = 2,

        [Display(ShortName = "Decimal", Description = "System.Decimal")]
        Decimal = 3,

        /// <summary>
        /// Dinheiro shares Decimal's metadata, so only the enum value tells money apart from a
        /// plain decimal.
        /// </summary>
        [Display(ShortName = "Decimal", Description = "System.Decimal")]
        Dinheiro = 4,

        [Display(ShortName = "Boolean", Description = "System.Boolean")]
        Booleano = 5,

        [Display(ShortName = "DateTime", Description = "System.DateTime")]
        Data = 6
        
    }
}
