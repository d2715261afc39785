/*
 * Lists the export file formats; each member's DisplayAttribute holds a format code in ShortName
 * and the MIME type in Description, read through EnumExtensions.
 */
using System.ComponentModel.DataAnnotations;

namespace Model
{
    /// <summary>
    /// Tipos de formatação para saída dos arquivos
    /// </summary>
    public enum FormatoExportacao
    {
        /// <summary>
        /// Name is unset, so GetNome falls back to the member name; only the 97-2003 and TIFF
        /// members set a display name.
        /// </summary>
        [Display(ShortName = "WORDOPENXML", Description = "application/vnd.openxmlformats-officedocument.wordprocessingml.document")]
        Word = 1,

        [Display(ShortName = "WORD", Name = "Word 97-2003", Description = "application/msword")]
        Word_2003 = 2,

        [Display(ShortName = "PDF", Description = "application/pdf")]
        PDF = 3,

        [Display(ShortName = "IMAGE", Name = "Imagem TIFF", Description = "image/tiff")]
        ImagemTIFF = 4,

        [Display(ShortName = "EXCELOPENXML", Description = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet")]
        Excel = 5,

        [Display(ShortName = "Excel", Name = "Excel 97-2003", Description = "application/vnd.ms-excel")]
        Excel_2003 = 6
    }
}
