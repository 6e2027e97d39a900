/*
 * Generates 1C module source text. For each entry returned by
 * OneS_ConfigurationMapping.GetFullMapping, it writes one exported function named by
 * GeneratedTableName that creates and returns an empty value table. The table's columns come from
 * GetFields, which flattens the entry's Type by reflection: nested class fields are inlined, and
 * array fields become numbered column groups. The 8.3 variant types each column as number, date or
 * string from the C# field type. The 7.7 variant adds untyped columns. Both wrap the output in the
 * same banner comment at the start and end.
 */
using GkhImport.OneS.OneS_Integration.Accounts;
using GkhImport.OneS.OneS_Integration.Payments;
using GkhImport.OneS.OneS_Integration.PaymentCapCharges;
using GkhImport.OneS.OneS_Integration.PaymentCharges;
using GkhImport.OneS.OneS_Integration.PaymentDocuments;
using GkhImport.OneS.OneS_Integration.DeviceMeterics;
using GkhImport.OneS.OneS_Integration.DevicesInfo;
using GkhImport.OneSHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GkhImport.OneS.OneS_Integration
{
    public static class OneS_TableMethodGenerator
    {
        #region extentions

        /// <summary>
        /// A nullable type matches through its underlying type, so long? counts as numeric. For a
        /// non-nullable type such as string, GetUnderlyingType returns null and Contains(null) is
        /// simply false.
        /// </summary>
        private static bool IsNumericType(Type type)
        {
            return NumericTypes.Contains(type) || NumericTypes.Contains(Nullable.GetUnderlyingType(type));
        }

        private static bool IsDateType(Type type)
        {
            return DateTimeTypes.Contains(type) || DateTimeTypes.Contains(Nullable.GetUnderlyingType(type));
        }



        static HashSet<Type> NumericTypes;
        static HashSet<Type> DateTimeTypes;


        static OneS_TableMethodGenerator()
        {
            // Types missing from this set, such as float, byte or ulong, fall through to string
            // columns in the 8.3 generator.
            NumericTypes = new HashSet<Type>
            {
                typeof(short)
              , typeof(int)
              , typeof(long)
              , typeof(uint)
              , typeof(double)
              , typeof(decimal)

            };
            DateTimeTypes = new HashSet<Type>
            {
                typeof(DateTime),
            };
        } 

        #endregion


        const string _TAB = "\t";
        /// <summary>
        /// Builds one Function per mapping entry in mapping order. Inside each function the column
        /// order is exactly the list order from GetFields.
        /// </summary>
        internal static StringBuilder GetGeneratedTableMethods83()
        {
            var mapping = OneS_ConfigurationMapping.GetFullMapping();

            var builder = new StringBuilder();
            var gkh_comment = Environment.NewLine + "//*************************************************************************************************" + Environment.NewLine + "//GKH GENERATED CODE*******************************************************************************" + Environment.NewLine + "//*************************************************************************************************" + Environment.NewLine;
            builder.Append(gkh_comment);
            builder.AppendLine();
            foreach (var type in mapping)
            {
                var fields = GetFields(type.Type);
                var generatedTableName = type.GeneratedTableName;
                var generatedTable_builder = new StringBuilder();

                var columns_builder = new StringBuilder();

                // The three type descriptions are declared at the top of every generated function,
                // so each function is self-contained.
                columns_builder.AppendLine($@"{_TAB}tdNumber = New TypeDescription(""Число"", New NumberQualifiers(0, 0, AllowedSign.Any));
{_TAB}tdString = New TypeDescription(""Строка"", , New StringQualifiers(0, AllowedLength.Variable));
{_TAB}tdDate = New TypeDescription(""Дата"", , , New DateQualifiers(DateFractions.Date));
");
                foreach (var field in fields)
                {
                    // Numeric is tested before date. Anything else, including array types that
                    // GetFields passes through, becomes a string column.
                    if (IsNumericType(field.Value))
                        columns_builder.AppendLine($"{_TAB}resultTable.Columns.Add(\"{field.Key}\", tdNumber);");

                    else if (IsDateType(field.Value))
                        columns_builder.AppendLine($"{_TAB}resultTable.Columns.Add(\"{field.Key}\", tdDate);");

                    else
                        columns_builder.AppendLine($"{_TAB}resultTable.Columns.Add(\"{field.Key}\", tdString);");
                }

                // Together with the column lines and the return part, this yields text such as:
                // Function Name() Export, a tab, resultTable = new ValueTable;, the column lines,
                // a tab, return resultTable;, endFunction.
                var objectInitializePart = $@"Function {generatedTableName}() Export"+ Environment.NewLine +@"	resultTable = new ValueTable;";

                var returnFunctionPart = $@"	return resultTable;" + Environment.NewLine + @"endFunction";

                generatedTable_builder.AppendLine(objectInitializePart);
                generatedTable_builder.Append(columns_builder.ToString());
                generatedTable_builder.Append(returnFunctionPart);
                builder.Append(generatedTable_builder.ToString());

                // Two line breaks separate consecutive generated functions.
                builder.AppendLine();
                builder.AppendLine();
            }

            builder.Append(gkh_comment);

            return builder;
        }

        /// <summary>
        /// Same layout as the 8.3 version, but the 7.7 value table is created through CreateObject
        /// and its columns are added by name only, so field types are ignored.
        /// </summary>
        internal static StringBuilder GetGeneratedTableMethods77()
        {
            var mapping = OneS_ConfigurationMapping.GetFullMapping();

            var builder = new StringBuilder();
            var gkh_comment = Environment.NewLine + "//*************************************************************************************************" + Environment.NewLine + "//GKH GENERATED CODE*******************************************************************************" + Environment.NewLine + "//*************************************************************************************************" + Environment.NewLine;
            builder.Append(gkh_comment);
            builder.AppendLine();
            foreach (var type in mapping)
            {
                var fields = GetFields(type.Type);
                var generatedTableName = type.GeneratedTableName;
                var generatedTable_builder = new StringBuilder();

                var columns_builder = new StringBuilder();

                foreach (var field in fields)
                {
                    columns_builder.AppendLine($"{_TAB}resultTable.NewColumn(\"{field.Key}\");");
                }

                var objectInitializePart = $@"Function {generatedTableName}() Export" + Environment.NewLine + @"	resultTable = CreateObject(""ValueTable"");";

                var returnFunctionPart = $@"	return resultTable;" + Environment.NewLine + @"endFunction";

                generatedTable_builder.AppendLine(objectInitializePart);
                generatedTable_builder.Append(columns_builder.ToString());
                generatedTable_builder.Append(returnFunctionPart);
                builder.Append(generatedTable_builder.ToString());

                builder.AppendLine();
                builder.AppendLine();
            }

            builder.Append(gkh_comment);

            return builder;
        }

        /// <summary>
        /// Flattens a type's public fields into name/type pairs, one per generated column. Scalars
        /// keep their name. A class-typed field contributes its own fields, one level deep and
        /// unindexed. An array field needs IntegrationOneToMany and emits names with suffixes 1 to
        /// Count; for class elements, the loop runs over each element field within each index.
        /// </summary>
        static List<KeyValuePair<string, Type>> GetFields(Type type)
        {
            var fResult = new List<KeyValuePair<string, Type>>();

            foreach (var field in type.GetFields())
            {
                if (field.IsStatic)
                    continue;

                if (!field.FieldType.IsArray && field.FieldType.IsSimple())
                    fResult.Add(new KeyValuePair<string, Type>(field.Name, field.FieldType));


                else if (!field.FieldType.IsArray && !field.FieldType.IsSimple())
                    foreach (var cField in field.FieldType.GetFields())
                    {
                        fResult.Add(new KeyValuePair<string, Type>(cField.Name, cField.FieldType));
                    }



                else if (field.FieldType.IsArray && field.FieldType.IsSimple())
                {
                    // The attribute is required here. Without it count is null and reading Count
                    // throws.
                    var count = field.GetCustomAttributes(typeof(IntegrationOneToMany), false).SingleOrDefault() as IntegrationOneToMany;

                    for (int i = 1; i <= count.Count; i++)
                    {
                        // This reads the attribute on the array field itself. When it is present,
                        // only the name with suffix 1 is emitted.
                        var isOnlyFirst = field.GetCustomAttributes(typeof(IntegrationOrderOnlyFirstEntity), false).SingleOrDefault() as IntegrationOrderOnlyFirstEntity;
                        if (i > 1 && isOnlyFirst != null)
                            continue;
                        // The recorded type is the array type, not the element type, so the 8.3
                        // generator makes this a string column.
                        fResult.Add(new KeyValuePair<string, Type>($"{field.Name}{i}", field.FieldType));

                    }
                }
                else if (field.FieldType.IsArray && !field.FieldType.IsSimple())
                {
                    var count = field.GetCustomAttributes(typeof(IntegrationOneToMany), false).SingleOrDefault() as IntegrationOneToMany;

                    // The index is the outer loop, so columns are grouped by index. For example,
                    // Payment.ACKNOWLEDGMENT gives ACKNOWLEDGMENT_SERVICENAME1,
                    // ACKNOWLEDGMENT_SUMM1, ACKNOWLEDGMENT_SERVICENAME2, and so on.
                    for (int i = 1; i <= count.Count; i++)
                    {
                        var cFont = field.FieldType.GetElementType();
                        foreach (var cField in cFont.GetFields())
                        {
                            // Here the attribute is read from the element's field, not from the
                            // array field.
                            var isOnlyFirst = cField.GetCustomAttributes(typeof(IntegrationOrderOnlyFirstEntity), false).SingleOrDefault() is IntegrationOrderOnlyFirstEntity;
                            if (i > 1 && isOnlyFirst)
                                continue;
                            fResult.Add(new KeyValuePair<string, Type>($"{cField.Name}{i}", cField.FieldType));

                        }
                    }
                }
            }

            return fResult;
        }
    }
}
