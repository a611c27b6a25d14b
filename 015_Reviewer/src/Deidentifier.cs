/*
 * Produces replacement patient data: a surname or given name drawn from fixed lists, plus prefixed
 * or plain numeric identifiers. Every method draws from one Random instance created in the
 * constructor, so all values come from a single sequence for the object's lifetime.
 */
using System;
using System.Collections.Specialized;
using System.Threading;

namespace Reviewer
{
	public class Deidentifier
	{
		private StringCollection surNames;
		private StringCollection givenNames;
		/// <summary>
		/// Shared by every generator method, and each call advances the same sequence.
		/// </summary>
		private Random random;

		public Deidentifier()
		{
			random = new Random();

			surNames = new StringCollection();
			surNames.Add( "BOHR" );
			surNames.Add( "COPERNICUS" );
			surNames.Add( "CURIE" );
			surNames.Add( "DARWIN" );
			surNames.Add( "DA VINCI" );
			surNames.Add( "DESCARTES" );
			surNames.Add( "EDISON" );
			surNames.Add( "EINSTIEN" );
			surNames.Add( "FRANKLIN" );
			surNames.Add( "GALILEI" );
			surNames.Add( "NEWTON" );
			surNames.Add( "PLANCK" );
			surNames.Add( "RONTGEN" );
			surNames.Add( "SAGAN" );
			surNames.Add( "TESLA" );
			surNames.Add( "BERNOUILLI" );
			surNames.Add( "CAVENDISH" );
			surNames.Add( "KELVIN" );
			surNames.Add( "KEPLER" );
			surNames.Add( "BRAHE" );
			surNames.Add( "OPPENHEIMER" );
			surNames.Add( "GODDARD" );
			surNames.Add( "FARADAY" );

			givenNames = new StringCollection();
			givenNames.Add( "NIELS" );
			givenNames.Add( "NICOLAS" );
			givenNames.Add( "CHARLES" );
			givenNames.Add( "LEONARDO" );
			givenNames.Add( "RENE" );
			givenNames.Add( "THOMAS" );
			givenNames.Add( "ALBERT" );
			givenNames.Add( "BENJAMIN" );
			givenNames.Add( "GALILEO" );
			givenNames.Add( "ISAAC" );
			givenNames.Add( "WILHELM" );
			givenNames.Add( "CARL" );
			givenNames.Add( "NIKOLA" );
			givenNames.Add( "DANIEL" );
			givenNames.Add( "HENRY" );
			givenNames.Add( "WILLIAM" );
			givenNames.Add( "JOHANN" );
			givenNames.Add( "TYCHO" );
			givenNames.Add( "ROBERT" );
			givenNames.Add( "MICHAEL" );
		}

		public string GetSurname()
		{
			return getRandomString( surNames );
		}

		public string GetGivenName()
		{
			return getRandomString( givenNames );
		}
		
		public string GetAccessionNumber()
		{
			// The upper bound of Random.Next is exclusive, so the number runs from 5000 to 9998,
			// giving A5000 through A9998. The current culture governs the digit formatting.
			return string.Format( Thread.CurrentThread.CurrentCulture, "A{0}", random.Next(5000,9999) );
		}

		public string GetPatientId()
		{
			// Range is 1000 to 9998, e.g. P1000 up to P9998, since 9999 is excluded.
			return string.Format( Thread.CurrentThread.CurrentCulture, "P{0}", random.Next(1000,9999) );
		}

		public string GetId()
		{
			// Yields 9999 to 99998, so the result has four or five digits.
			return random.Next(9999,99999).ToString(Thread.CurrentThread.CurrentCulture);
		}

		private string getRandomString( StringCollection collection )
		{
			// Index runs from 0 to Count-1. An empty collection gives 0, and the indexer then
			// throws.
			int index = random.Next( 0, collection.Count );
			return collection[index];
		}
	}
}
