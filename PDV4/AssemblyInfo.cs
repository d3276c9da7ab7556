using System.Runtime.CompilerServices;

// The non-visual classes (PDV_Base64, PDV_Crypto, PDV_Zip, PDV_SmtpMail) are internal; the tests call them.
[assembly: InternalsVisibleTo("Tests")]
