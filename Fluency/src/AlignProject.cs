/*
 * Saves and loads an alignment project (a sentence list plus a ConfigFileAlign) as an .apj file
 * using BinaryFormatter. Saving goes through a save dialog. Opening goes through either a dialog
 * or a given path, and both routes let ProjectBinder vet every type named in the stream before
 * deserializing. Either open route returns null when the dialog is cancelled or anything fails.
 * After loading, isValid reports whether the required settings and list are present.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Fluency
{
    [Serializable()]
    public class AlignProject
    {
        /// <summary>
        /// Serialized with the project; isValid returns false while this is null.
        /// </summary>
        public List<SourceTarget> senList;
        /// <summary>
        /// isValid requires this and its scrLang, srcLocale, tarLang and tarLocale to be non-null.
        /// </summary>
        public ConfigFileAlign parameters;

        public AlignProject()
        {
        }
        /// <summary>
        /// Asks for a path and serializes the whole object graph of project to it; cancelling the
        /// dialog writes nothing.
        /// </summary>
        public static void SaveAlignProject(AlignProject project)
        {

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.DefaultExt = ".apj";
            saveFileDialog1.Filter = "Align Projects (*.apj) | *.apj|All files (*.*) |*.*";
            saveFileDialog1.Title = "Save Alignment Project";

            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {

                FileStream fileStream = new FileStream(saveFileDialog1.FileName,
                                            FileMode.OpenOrCreate);

                BinaryFormatter bFormatter = new BinaryFormatter();

                bFormatter.Serialize(fileStream, project);
                fileStream.Close();
            }

        }

        public void SaveAlignProject()
        {

            AlignProject.SaveAlignProject(this);
        }

        /// <summary>
        /// Starts with an empty instance, but every path replaces it: with the deserialized
        /// project, or with null on cancel or any exception.
        /// </summary>
        public static AlignProject OpenAlignProject()
        {

            AlignProject alignProject = new AlignProject();

            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.DefaultExt = ".apj";
            openFileDialog1.Filter = "Align Projects (*.apj) | *.apj|All files (*.*) |*.*";
            openFileDialog1.Title = "Open Alignment Project";

            try
            {
                if (DialogResult.OK == openFileDialog1.ShowDialog())
                {
                    FileStream fileStream = new FileStream(openFileDialog1.FileName, FileMode.Open);


                    fileStream.Seek(0, SeekOrigin.Begin);


                    BinaryFormatter bFormatter = new BinaryFormatter();

                    // Set before Deserialize so each type named in the stream goes through
                    // BindToType; a rejected type throws, and the catch below turns that into
                    // null.
                    bFormatter.Binder = new ProjectBinder();
                    alignProject = (AlignProject)bFormatter.Deserialize(fileStream);
                    fileStream.Close();

                }
                else
                {
                    alignProject = null;
                }
            }
            catch
            {
                alignProject = null;
            }
            return alignProject;
        }

        /// <summary>
        /// Same as the dialog version but for a known path; a missing file or unreadable content
        /// returns null.
        /// </summary>
        public static AlignProject OpenAlignProject(String fileName)
        {
            AlignProject alignProject;

            try
            {
                FileStream fileStream = new FileStream(fileName, FileMode.Open);


                fileStream.Seek(0, SeekOrigin.Begin);


                BinaryFormatter bFormatter = new BinaryFormatter();

                bFormatter.Binder = new ProjectBinder();
                alignProject = (AlignProject)bFormatter.Deserialize(fileStream);
                fileStream.Close();


            }
            catch
            {
                alignProject = null;
            }
            return alignProject;
        }

        internal sealed class ProjectBinder : SerializationBinder
        {
            /// <summary>
            /// Resolves the assembly-qualified name; an unresolvable or disallowed type throws
            /// SerializationException, which stops deserialization.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !IsAllowed(type))
                    throw new SerializationException("Unexpected type in project file: " + typeName);
                return type;
            }

            /// <summary>
            /// Arrays are judged by their element type, and generics by each type argument and then
            /// by the open definition. For example, Dictionary&lt;string,int[]&gt; passes: string
            /// is in System, int[] reduces to int in System, and Dictionary&lt;,&gt; is in
            /// System.Collections.Generic.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());
                if (type.IsGenericType)
                {
                    foreach (Type arg in type.GetGenericArguments())
                        if (!IsAllowed(arg))
                            return false;
                    type = type.GetGenericTypeDefinition();
                }
                // Any type from this assembly, and DataTable, is accepted regardless of namespace.
                if (type.Assembly == typeof(AlignProject).Assembly || type == typeof(System.Data.DataTable))
                    return true;
                // Otherwise only public, non-delegate core-library types whose namespace is
                // exactly System or System.Collections.Generic are accepted.
                return type.Assembly == typeof(object).Assembly && type.IsVisible &&
                       !typeof(Delegate).IsAssignableFrom(type) &&
                       (type.Namespace == "System" || type.Namespace == "System.Collections.Generic");
            }
        }

        /// <summary>
        /// True only when parameters, its four language and locale fields, and senList are all
        /// non-null; any exception gives false.
        /// </summary>
        public Boolean isValid()
        {
            try
            {
                if (this != null)
                {
                    if (this.parameters != null)
                    {
                        if (this.parameters.scrLang != null &&
                            this.parameters.srcLocale != null &&
                            this.parameters.tarLang != null &&
                            this.parameters.tarLocale != null &&
                            this.senList != null)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
            catch
            {
                return false;
            }
        }
    }
}
