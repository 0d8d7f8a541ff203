/*
 * Builds a CodeDOM class declaration, derived from LexicalStateIdProviderBase, that exposes a
 * language project's lexical state ids. CreateLexicalStateIdClassDeclaration first finds the
 * lowest and highest assigned ids among the lexer's states. It then removes states whose keys
 * match two built-in programmatic keys from the state list, and emits override properties holding
 * the two bounds. Each remaining state that has an id becomes a public int constant, optionally
 * carrying a DescriptionAttribute. Three override methods follow: an inclusive range test and two
 * reflection loops over the generated class's own fields. The shared TypeReferenceBuilder is
 * attached to the returned declaration.
 */
namespace QuaneniaSoftware.Text.LanguageGeneration
{
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Lexing;
    using QuaneniaSoftware.Text.Lexing.Implementation;
    using QuaneniaSoftware.Text.LanguageSerialization;
    using System;
    using System.CodeDom;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Reflection;
    using C = System.CodeDom.CodeObjectCreateExpression;
    using M = System.CodeDom.CodeMethodInvokeExpression;

    /// <summary>
    /// Provides methods to generate language classes.
    /// </summary>
    public static partial class LanguageGenerator {
        /// <summary>
        /// Returns the value of CreateLexicalStateIdClassDeclaration.
        /// </summary>
        /// <param name="project">project.</param>
        /// <returns>Result.</returns>
        public static System.CodeDom.CodeTypeDeclaration CreateLexicalStateIdClassDeclaration(QuaneniaSoftware.Text.LanguageSerialization.LanguageProject project) {
            // Everything below reads from project, so a null project is rejected before any
            // declaration is built.
            if (project == null)
                throw new System.ArgumentNullException("project");
            // One builder is created here and passed to every type reference below, so all
            // generated references follow the same OutputFullyQualifiedTypeNames setting.
            var typeBuilder = new global::TypeReferenceBuilder(project.OutputFullyQualifiedTypeNames);
            var lexicalStates = project.Lexer.LexicalStates;
            // A missing state list is replaced by a local empty list that is not written back to
            // project.Lexer. With no states, both bounds end up 0 and only the programmatic
            // properties and the three methods are emitted.
            if (lexicalStates == null)
                lexicalStates = (new System.Collections.Generic.List<QuaneniaSoftware.Text.LanguageSerialization.LexicalStateBase>());
            // minId starts at int.MaxValue so that the first real id lowers it, and maxId starts
            // at 0. For ids 3, 7 and 5, minId ends at 3 and maxId at 7, and states without an id
            // leave both untouched.
            var minId = int.MaxValue;
            var maxId = 0;
            foreach (QuaneniaSoftware.Text.LanguageSerialization.LexicalStateBase lexicalState in lexicalStates) {
                // GetValueOrDefault gives 0 for a state without an id, and the null check on the
                // next line keeps that 0 out of the lower bound; the same pairing guards the upper
                // bound.
                System.Int32 stateMinId = lexicalState.Id.GetValueOrDefault();
                if (lexicalState.Id != (null))
                    minId = System.Math.Min(minId, stateMinId);
                System.Int32 stateMaxId = lexicalState.Id.GetValueOrDefault();
                if (lexicalState.Id != (null))
                    maxId = System.Math.Max(maxId, stateMaxId);
            }
            // If minId is still int.MaxValue, no state had an id, so the lower bound falls back to
            // 0 and matches the untouched maxId.
            if (minId == int.MaxValue)
                minId = 0;
            // The class name is the language key followed by a fixed suffix from Module.Decrypt.
            // The generated methods later pass this same name to typeof, so they reflect over this
            // very class.
            var typeName = (project.LanguageKey + (global::Module.Decrypt("\xE849\xD965\xFAE5\x8428\xB5EA\xDFCA\x9CD0\xCADD\xD055\xEF9C\x927A\xFD95\xF666\x5227\x1AFC\r9C3\x258E\xC4CE\x2B1F\x21\x1A1\xE26B\x95AA\xA0AB\xF375\x9EAE\xC0D9\xBC6C\x9218\x8DD7\xDE93\xC5BF\xD38A\xD696\xE58F~K", 0x94DF)));
            var declaration = (new global::CommentedTypeDeclaration(typeName));
            // Because the base type is LexicalStateIdProviderBase, the members below are emitted
            // with Override.
            declaration.AddBaseType(typeBuilder.CreateTypeReference(typeof(QuaneniaSoftware.Text.Lexing.Implementation.LexicalStateIdProviderBase)));
            // The class comment is filled with the language description, or with the language key
            // when the description is null or empty.
            declaration.AddFormattedComment(global::Module.Decrypt("", 17), new object[] {
                string.IsNullOrEmpty(project.LanguageDescription) ? project.LanguageKey : project.LanguageDescription
            });
            declaration.AddProjectHeaderComment(project);
            // Partial lets the generated class be completed by another partial declaration of the
            // same name.
            declaration.IsPartial = true;

            // Two programmatic states are identified only by key. The same Module.Decrypt calls
            // reappear in the loop below to decide which bound each state receives.
            var programmaticStates = new QuaneniaSoftware.Text.LanguageSerialization.ProgrammaticLexicalState[] {
                new QuaneniaSoftware.Text.LanguageSerialization.ProgrammaticLexicalState() { Key = (global::Module.Decrypt("\xA8F1\x9F85\x3EE7\xC3F2\xE0CF\xC384\xCCD3\xB631\xCFC9\x1D66\x0128\x65CD\x59A9\x3608\x2054\x8FCB#FF", 0x92B1)) },
                new QuaneniaSoftware.Text.LanguageSerialization.ProgrammaticLexicalState() { Key = (global::Module.Decrypt("\xE133\xE5A3\x054E\x1B17\x0DFE\xCD80\xA1B1\x7E16\xCCD0\x73BF\x3B51\x243D\x1BE0\xC136\x82CB\uB556\x0325\x2BC7\u0950", 0x8050)) }
            };
            // Join pairs each programmatic state with every lexical state whose key is equal, as
            // produced by GetProgrammaticLexicalStateKey and GetLexicalStateBaseKey.
            // SelectLexicalState turns each pair into the LexicalStateBase to remove.
            var programmaticMatches = System.Linq.Enumerable.Join<QuaneniaSoftware.Text.LanguageSerialization.ProgrammaticLexicalState, QuaneniaSoftware.Text.LanguageSerialization.LexicalStateBase, string, QuaneniaSoftware.Text.LanguageSerialization.LexicalStateBase>(
                programmaticStates, lexicalStates, GetProgrammaticLexicalStateKey, GetLexicalStateBaseKey, SelectLexicalState);
            if (programmaticMatches != null) {
                // Matched states are removed so they do not also become const fields. When the
                // lexer had a list, this is the project's own list. Join buffers lexicalStates
                // into a lookup on first enumeration, so these removals do not disturb the loop.
                // The bounds were computed earlier, so the ids of removed states still count
                // toward minId and maxId.
                foreach (QuaneniaSoftware.Text.LanguageSerialization.LexicalStateBase match in programmaticMatches)
                    lexicalStates.Remove(match);
            }

            // Each programmatic key becomes a public override int property named by capitalizing
            // the key. The first key's property returns minId and the second key's returns maxId;
            // with ids 3 to 7, those are 3 and 7.
            foreach (QuaneniaSoftware.Text.LanguageSerialization.ProgrammaticLexicalState programmaticState in programmaticStates) {
                string key = programmaticState.Key;
                if (key == (global::Module.Decrypt("\xA8F1\x9F85\x3EE7\xC3F2\xE0CF\xC384\xCCD3\xB631\xCFC9\x1D66\x0128\x65CD\x59A9\x3608\x2054\x8FCB#FF", 0x92B1)))
                    declaration.AddConstantProperty((global::Module.Decrypt("\x9BD4\xEE53\x31DD\x5983\x86AB\xA363\x3B97\xE926\xAEF1\xA80B\x5E11\x11E7\x557A\xA958\x2025\x0EBD~D", 0x83B3)), System.CodeDom.MemberAttributes.Public
                                | System.CodeDom.MemberAttributes.Override, typeBuilder.CreateTypeReference(typeof(System.Int32)), Capitalize(programmaticState.Key), minId);
                else if (key == (global::Module.Decrypt("\xE133\xE5A3\x054E\x1B17\x0DFE\xCD80\xA1B1\x7E16\xCCD0\x73BF\x3B51\x243D\x1BE0\xC136\x82CB\uB556\x0325\x2BC7\u0950", 0x8050)))
                    declaration.AddConstantProperty((global::Module.Decrypt("\x9BD4\xEE53\x31DD\x5983\x86AB\xA363\x3B97\xE926\xAEF1\xA80B\x5E11\x11E7\x557A\xA958\x2025\x0EBD~D", 0x83B3)), System.CodeDom.MemberAttributes.Public
                                | System.CodeDom.MemberAttributes.Override, typeBuilder.CreateTypeReference(typeof(System.Int32)), Capitalize(programmaticState.Key), maxId);
            }

            // attributes is declared outside the loop but reset at the top of every state with an
            // id, so a description from one state never carries over to the next.
            System.CodeDom.CodeAttributeDeclarationCollection attributes = null;
            foreach (QuaneniaSoftware.Text.LanguageSerialization.LexicalStateBase lexicalState in lexicalStates) {
                // States without an id produce no constant, although they stay in the list.
                if (lexicalState.Id.HasValue) {
                    attributes = null;
                    if (!string.IsNullOrEmpty(lexicalState.Description)) {
                        attributes = new System.CodeDom.CodeAttributeDeclarationCollection();
                        // The DescriptionAttribute receives the state's description as a literal
                        // argument; states with a null or empty description get no attribute
                        // collection at all.
                        attributes.Add(new System.CodeDom.CodeAttributeDeclaration(typeBuilder.CreateTypeReference(typeof(System.ComponentModel.DescriptionAttribute)),
                            new System.CodeDom.CodeAttributeArgument(global::CodeExpressionFactory.Literal(lexicalState.Description))));
                    }
                    // The field is public const int, named by Capitalize applied to the state key,
                    // with the state's id as its value. A state with id 4 therefore yields a
                    // constant equal to 4.
                    declaration.AddIntField(typeBuilder, global::Module.Decrypt("", 17), attributes, System.CodeDom.MemberAttributes.Public
                                | System.CodeDom.MemberAttributes.Const, Capitalize(lexicalState.Key), lexicalState.Id.Value);
                }
            }

            // The first generated method takes an int and returns a bool.
            var method = new System.CodeDom.CodeMemberMethod();
            method.Attributes = System.CodeDom.MemberAttributes.Public | System.CodeDom.MemberAttributes.Override;
            method.ReturnType = typeBuilder.CreateTypeReference(typeof(bool));
            method.Name = global::Module.Decrypt("", 17);
            method.Parameters.Add(global::CodeExpressionFactory.ParameterDeclaration(typeBuilder.CreateTypeReference(typeof(int)), global::Module.Decrypt("", 17)));
            method.Comments.Add(global::CommentFormatter.CreateCommentStatement(new string[] {
                global::CommentFormatter.FormatCommentLine(global::Module.Decrypt("", 17)),
                global::CommentFormatter.FormatTemplatePair(global::Module.Decrypt("", 17), global::Module.Decrypt("", 17)),
                global::CommentFormatter.FormatIndentedText(global::Module.Decrypt("", 17))
            }));
            // The returned expression joins two comparisons against static properties with
            // BooleanAnd, so both ends are inclusive. If those properties hold 3 and 7, the
            // arguments 3 and 7 give true and 8 gives false.
            method.Statements.Add(global::CodeStatementFactory.ReturnStatement(
                global::CodeExpressionFactory.BinaryOperation(
                    global::CodeExpressionFactory.BinaryOperation(global::CodeExpressionFactory.VariableReference(global::Module.Decrypt("", 17)), System.CodeDom.CodeBinaryOperatorType.GreaterThanOrEqual,
                        global::CodeExpressionFactory.StaticPropertyReference(Capitalize(global::Module.Decrypt("", 17)))),
                    System.CodeDom.CodeBinaryOperatorType.BooleanAnd,
                    global::CodeExpressionFactory.BinaryOperation(global::CodeExpressionFactory.VariableReference(global::Module.Decrypt("", 17)), System.CodeDom.CodeBinaryOperatorType.LessThanOrEqual,
                        global::CodeExpressionFactory.StaticPropertyReference(Capitalize(global::Module.Decrypt("", 17)))))));
            declaration.Members.Add(method);

            // The second generated method maps an int to a string by reflecting over the generated
            // class.
            method = new System.CodeDom.CodeMemberMethod();
            method.Attributes = System.CodeDom.MemberAttributes.Public | System.CodeDom.MemberAttributes.Override;
            method.ReturnType = typeBuilder.CreateTypeReference(typeof(string));
            method.Name = global::Module.Decrypt("", 17);
            method.Parameters.Add(global::CodeExpressionFactory.ParameterDeclaration(typeBuilder.CreateTypeReference(typeof(int)), global::Module.Decrypt("", 17)));
            method.Comments.Add(global::CommentFormatter.CreateCommentStatement(new string[] {
                global::CommentFormatter.FormatCommentLine(global::Module.Decrypt("", 17)),
                global::CommentFormatter.FormatTemplatePair(global::Module.Decrypt("", 17), global::Module.Decrypt("", 17)),
                global::CommentFormatter.FormatIndentedText(global::Module.Decrypt("", 17))
            }));
            // The method's first statement fetches a FieldInfo array by invoking a method on
            // typeof of typeName, passing two BindingFlags members combined with bitwise or.
            method.Statements.Add(global::CodeStatementFactory.VariableDeclaration(typeBuilder.CreateTypeReference(typeof(System.Reflection.FieldInfo[])), global::Module.Decrypt("", 17),
                global::CodeExpressionFactory.InvokeMethod(global::CodeExpressionFactory.TypeOfName(typeName), global::Module.Decrypt("", 17), new System.CodeDom.CodeExpression[] {
                    global::CodeExpressionFactory.BinaryOperation(
                        global::CodeExpressionFactory.TypeFieldReference(typeBuilder.CreateTypeReference(typeof(System.Reflection.BindingFlags)), global::Module.Decrypt("", 17)),
                        System.CodeDom.CodeBinaryOperatorType.BitwiseOr,
                        global::CodeExpressionFactory.TypeFieldReference(typeBuilder.CreateTypeReference(typeof(System.Reflection.BindingFlags)), global::Module.Decrypt("", 17)))
                })));
            // The loop counts from 0 up to a property of the fetched array and takes each element
            // as a FieldInfo. Its condition invokes a method on that field with the result of a
            // call that receives a null argument. On a match, DescriptionAttribute instances are
            // requested with inherit set to false. If the array is non-null and longer than zero,
            // a property of its first element, cast to DescriptionAttribute, is returned.
            // Otherwise a named property of a variable is returned instead.
            method.Statements.Add(global::CodeStatementFactory.ForLoop(typeBuilder, global::Module.Decrypt("", 17), 0,
                global::CodeExpressionFactory.NamedPropertyReference(global::Module.Decrypt("", 17), global::Module.Decrypt("", 17)), new System.CodeDom.CodeStatement[] {
                    global::CodeStatementFactory.VariableDeclaration(typeBuilder.CreateTypeReference(typeof(System.Reflection.FieldInfo)), global::Module.Decrypt("", 17),
                        global::CodeExpressionFactory.IndexedVariable(global::Module.Decrypt("", 17), global::CodeExpressionFactory.VariableReference(global::Module.Decrypt("", 17)))),
                    new System.CodeDom.CodeConditionStatement(
                        global::CodeExpressionFactory.InvokeMethod(global::CodeExpressionFactory.VariableReference(global::Module.Decrypt("", 17)), global::Module.Decrypt("", 17), new System.CodeDom.CodeExpression[] {
                            global::CodeExpressionFactory.InvokeMethod(global::CodeExpressionFactory.VariableReference(global::Module.Decrypt("", 17)), global::Module.Decrypt("", 17), new System.CodeDom.CodeExpression[] {
                                global::CodeExpressionFactory.NullLiteral()
                            })
                        }),
                        new System.CodeDom.CodeStatement[] {
                            global::CodeStatementFactory.VariableDeclaration(typeBuilder.CreateTypeReference(typeof(object[])), global::Module.Decrypt("", 17),
                                global::CodeExpressionFactory.InvokeMethod(global::CodeExpressionFactory.VariableReference(global::Module.Decrypt("", 17)), global::Module.Decrypt("", 17), new System.CodeDom.CodeExpression[] {
                                    global::CodeExpressionFactory.TypeOf(typeBuilder.CreateTypeReference(typeof(System.ComponentModel.DescriptionAttribute))),
                                    global::CodeExpressionFactory.FalseLiteral()
                                })),
                            new System.CodeDom.CodeConditionStatement(
                                global::CodeExpressionFactory.BinaryOperation(
                                    global::CodeExpressionFactory.IsNotNull(global::CodeExpressionFactory.VariableReference(global::Module.Decrypt("", 17))),
                                    System.CodeDom.CodeBinaryOperatorType.BooleanAnd,
                                    global::CodeExpressionFactory.GreaterThanZero(global::CodeExpressionFactory.VariableReference(global::Module.Decrypt("", 17)))),
                                new System.CodeDom.CodeStatement[] {
                                    global::CodeStatementFactory.ReturnStatement(global::CodeExpressionFactory.PropertyReference(
                                        global::CodeExpressionFactory.Cast(
                                            global::CodeExpressionFactory.IndexedVariable(global::Module.Decrypt("", 17), global::CodeExpressionFactory.ZeroLiteral()),
                                            typeBuilder.CreateTypeReference(typeof(System.ComponentModel.DescriptionAttribute))),
                                        global::Module.Decrypt("", 17)))
                                },
                                new System.CodeDom.CodeStatement[] {
                                    global::CodeStatementFactory.ReturnStatement(global::CodeExpressionFactory.NamedPropertyReference(global::Module.Decrypt("", 17), global::Module.Decrypt("", 17)))
                                })
                        })
                }));
            // When the loop finds no matching field, the generated method falls through to return
            // null.
            method.Statements.Add(global::CodeStatementFactory.ReturnNull());
            declaration.Members.Add(method);

            // The third generated method repeats the same int-to-string signature and the same
            // reflection setup.
            method = new System.CodeDom.CodeMemberMethod();
            method.Attributes = System.CodeDom.MemberAttributes.Public | System.CodeDom.MemberAttributes.Override;
            method.ReturnType = typeBuilder.CreateTypeReference(typeof(string));
            method.Name = global::Module.Decrypt("", 17);
            method.Parameters.Add(global::CodeExpressionFactory.ParameterDeclaration(typeBuilder.CreateTypeReference(typeof(int)), global::Module.Decrypt("", 17)));
            method.Comments.Add(global::CommentFormatter.CreateCommentStatement(new string[] {
                global::CommentFormatter.FormatCommentLine(global::Module.Decrypt("", 17)),
                global::CommentFormatter.FormatTemplatePair(global::Module.Decrypt("", 17), global::Module.Decrypt("", 17)),
                global::CommentFormatter.FormatIndentedText(global::Module.Decrypt("", 17))
            }));
            method.Statements.Add(global::CodeStatementFactory.VariableDeclaration(typeBuilder.CreateTypeReference(typeof(System.Reflection.FieldInfo[])), global::Module.Decrypt("", 17),
                global::CodeExpressionFactory.InvokeMethod(global::CodeExpressionFactory.TypeOfName(typeName), global::Module.Decrypt("", 17), new System.CodeDom.CodeExpression[] {
                    global::CodeExpressionFactory.BinaryOperation(
                        global::CodeExpressionFactory.TypeFieldReference(typeBuilder.CreateTypeReference(typeof(System.Reflection.BindingFlags)), global::Module.Decrypt("", 17)),
                        System.CodeDom.CodeBinaryOperatorType.BitwiseOr,
                        global::CodeExpressionFactory.TypeFieldReference(typeBuilder.CreateTypeReference(typeof(System.Reflection.BindingFlags)), global::Module.Decrypt("", 17)))
                })));
            // Unlike the second method, this loop returns a named property as soon as the
            // condition holds, without consulting DescriptionAttribute.
            method.Statements.Add(global::CodeStatementFactory.ForLoop(typeBuilder, global::Module.Decrypt("", 17), 0,
                global::CodeExpressionFactory.NamedPropertyReference(global::Module.Decrypt("", 17), global::Module.Decrypt("", 17)), new System.CodeDom.CodeStatement[] {
                    global::CodeStatementFactory.VariableDeclaration(typeBuilder.CreateTypeReference(typeof(System.Reflection.FieldInfo)), global::Module.Decrypt("", 17),
                        global::CodeExpressionFactory.IndexedVariable(global::Module.Decrypt("", 17), global::CodeExpressionFactory.VariableReference(global::Module.Decrypt("", 17)))),
                    new System.CodeDom.CodeConditionStatement(
                        global::CodeExpressionFactory.InvokeMethod(global::CodeExpressionFactory.VariableReference(global::Module.Decrypt("", 17)), global::Module.Decrypt("", 17), new System.CodeDom.CodeExpression[] {
                            global::CodeExpressionFactory.InvokeMethod(global::CodeExpressionFactory.VariableReference(global::Module.Decrypt("", 17)), global::Module.Decrypt("", 17), new System.CodeDom.CodeExpression[] {
                                global::CodeExpressionFactory.NullLiteral()
                            })
                        }),
                        new System.CodeDom.CodeStatement[] {
                            global::CodeStatementFactory.ReturnStatement(global::CodeExpressionFactory.NamedPropertyReference(global::Module.Decrypt("", 17), global::Module.Decrypt("", 17)))
                        })
                }));
            // As in the second method, null is returned when no field satisfies the condition.
            method.Statements.Add(global::CodeStatementFactory.ReturnNull());
            declaration.Members.Add(method);

            // The builder is stored in the declaration's UserData under the TypeReferenceBuilder
            // type, so it goes along with the returned declaration.
            declaration.UserData[typeof(global::TypeReferenceBuilder)] = typeBuilder;
            return declaration;
        }
    }
}
