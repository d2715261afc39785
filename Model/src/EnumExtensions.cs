/*
 * Reads the DisplayAttribute on an enum member by reflection to give its name, description or
 * short name, falling back to the member's own name when there is no attribute. Each lookup finds
 * the field named by the value's ToString, so a value with no named member yields an empty string.
 * GetByGroup scans the enum's public fields and lazily yields each value whose attribute names the
 * group.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Model
{
    public static class EnumExtensions
    {
        public static string GetNome(this Enum valor)
        {
            var memInfo = valor.GetType().GetField(valor.ToString());
            if (memInfo == null) return string.Empty;

            var displayAttribute = memInfo.GetCustomAttributes(true).OfType<DisplayAttribute>().LastOrDefault();
            // GetName is null when Name is unset, so FormatoExportacao.Word gives "Word" while
            // Word_2003 gives "Word 97-2003".
            return displayAttribute != null ? (displayAttribute.GetName() ?? valor.ToString()) : valor.ToString();
        }

        public static string GetDescricao(this Enum valor)
        {
            var memInfo = valor.GetType().GetField(valor.ToString());
            if (memInfo == null) return string.Empty;

            var displayAttribute = memInfo.GetCustomAttributes(true).OfType<DisplayAttribute>().LastOrDefault();
            return displayAttribute != null ? displayAttribute.GetDescription() : valor.ToString();
        }

        public static string GetAbreviacao(this Enum valor)
        {
            var memInfo = valor.GetType().GetField(valor.ToString());
            if (memInfo == null) return string.Empty;

            var displayAttribute = memInfo.GetCustomAttributes(true).OfType<DisplayAttribute>().LastOrDefault();
            return displayAttribute != null ? displayAttribute.GetShortName() : valor.ToString();
        }

        public static IEnumerable<Enum> GetByGroup(this Enum valor, string nomeGrupo)
        {
            var valorTipo = valor.GetType();

            var fieldsEnum = valorTipo.GetFields();

            foreach (var f in fieldsEnum)
            {
                // Enum types also expose the value__ instance field; it carries no attribute, so
                // it is skipped before GetValue(null).
                var displayAttribute = f.GetCustomAttributes(true).OfType<DisplayAttribute>().LastOrDefault();

                if (displayAttribute != null)
                    if (displayAttribute.GetGroupName() == nomeGrupo)
                        yield return (f.GetValue(null) as Enum);
            }
        }
    }
}
