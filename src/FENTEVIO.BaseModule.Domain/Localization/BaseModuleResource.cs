/*
 * Declares an empty class that holds no data or logic.
 */
namespace FENTEVIO.BaseModule.Localization;

public class BaseModuleResource;
