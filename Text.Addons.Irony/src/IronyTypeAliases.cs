// Irony 1.5.3 renamed three types that this add-on was written against; these aliases keep the old names.
global using ParserMessage = Irony.LogMessage;
global using ParserMessageList = Irony.LogMessageList;
global using ParserErrorLevel = Irony.ErrorLevel;
