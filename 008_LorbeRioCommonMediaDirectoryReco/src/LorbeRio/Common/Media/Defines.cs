/*
 * Declares a password-request callback and the decryptor interface it receives.
 */
namespace LorbeRio.Common.Media
{
	public delegate bool RequestPassword(IDecryptor decryptor);

	public interface IDecryptor
	{
		string Password { get; set; }
	}
}
