<?xml version="1.0" encoding="utf-8"?>
<!--
	Prepares the HTML of an editor or of a description for a page (XmlUtils.PrepareHtml). The input
	is the XHTML of the HTML wrapped in one root element; the output is the content of that root.
	Each element with attributes has them updated by the HTML owner (urn:htmlOwner); when the owner
	asks to remove MS Word styles, Office elements (o:p, w:...), Mso classes and mso- styles go.
-->
<xsl:stylesheet version="1.0"
	xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
	xmlns:htmlOwner="urn:htmlOwner"
	exclude-result-prefixes="htmlOwner">

	<xsl:output method="xml" omit-xml-declaration="yes" encoding="utf-8"/>

	<xsl:variable name="removeMsWordStyles" select="htmlOwner:RemoveMsWordStyles()"/>

	<xsl:template match="/">
		<xsl:apply-templates select="*/node()"/>
	</xsl:template>

	<xsl:template match="*">
		<xsl:if test="not($removeMsWordStyles and contains(name(), ':'))">
			<xsl:copy>
				<xsl:if test="@*">
					<xsl:apply-templates select="htmlOwner:UpdateManagedAttributes(name(), .)" mode="attributes"/>
				</xsl:if>
				<xsl:apply-templates select="node()"/>
			</xsl:copy>
		</xsl:if>
	</xsl:template>

	<xsl:template match="text() | comment()">
		<xsl:copy/>
	</xsl:template>

	<xsl:template match="processing-instruction()"/>

	<!-- The owner hands back the attributes, or the element itself when it leaves them alone. -->
	<xsl:template match="*" mode="attributes">
		<xsl:apply-templates select="@*" mode="attributes"/>
	</xsl:template>

	<xsl:template match="@*" mode="attributes">
		<xsl:choose>
			<xsl:when test="$removeMsWordStyles and name() = 'class' and starts-with(., 'Mso')"/>
			<xsl:when test="$removeMsWordStyles and name() = 'style' and contains(., 'mso-')"/>
			<xsl:when test="contains(name(), ':') and $removeMsWordStyles"/>
			<xsl:otherwise>
				<xsl:copy/>
			</xsl:otherwise>
		</xsl:choose>
	</xsl:template>
</xsl:stylesheet>
