/*
 * An empty class with no members or behavior of its own.
 */
namespace FENTEVIO.BaseModule.Account;

public class ProfilePictureContainer;
