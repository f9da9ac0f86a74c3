<?xml version="1.0" encoding="utf-8"?>
<!--
	Compares the local synchronize journal (the input) with the journal of the last publishing that
	the server holds (parameter comparison-file). Each local file is marked Identity (same MD5 on the
	server), Modify (another MD5) or New (not on the server); each file only on the server is marked
	Delete.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">

	<xsl:output method="xml" encoding="utf-8"/>

	<xsl:param name="comparison-file" select="/.."/>

	<xsl:template match="/">
		<xsl:variable name="local" select="//file"/>
		<synchronize>
			<xsl:for-each select="$local">
				<xsl:variable name="server" select="$comparison-file//file[@serverFileName = current()/@serverFileName]"/>
				<file serverFileName="{@serverFileName}" md5="{@md5}">
					<xsl:attribute name="check">
						<xsl:choose>
							<xsl:when test="not($server)">New</xsl:when>
							<xsl:when test="$server/@md5 = current()/@md5">Identity</xsl:when>
							<xsl:otherwise>Modify</xsl:otherwise>
						</xsl:choose>
					</xsl:attribute>
				</file>
			</xsl:for-each>
			<xsl:for-each select="$comparison-file//file">
				<xsl:if test="not($local[@serverFileName = current()/@serverFileName])">
					<file serverFileName="{@serverFileName}" md5="{@md5}" check="Delete"/>
				</xsl:if>
			</xsl:for-each>
		</synchronize>
	</xsl:template>
</xsl:stylesheet>
