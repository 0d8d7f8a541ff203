/*
 * A concrete token declaration whose Clone builds a fresh instance and copies the four inherited
 * properties into it.
 */
namespace QuaneniaSoftware.Text.LanguageSerialization
{
    using QuaneniaSoftware.Text;

    public class ProgrammaticTokenDeclaration : TokenDeclarationBase
    {
        public override object Clone()
        {
            ProgrammaticTokenDeclaration declaration = new ProgrammaticTokenDeclaration();
            // Assigning through the setters raises a change notification on the copy for each
            // non-null value.
            declaration.ClassificationTypeKey = base.ClassificationTypeKey;
            declaration.Description = base.Description;
            declaration.Id = base.Id;
            declaration.Key = base.Key;
            return declaration;
        }
    }
}
