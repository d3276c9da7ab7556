/*
 * Two enums: page orientation choices and the web or FTP server kind.
 */
namespace telroNor
{
    public enum PageOrientation
    {
        Portrait,
        Paysage
    }

    public enum TypeServer
    {
        Web,
        Ftp
    }
}
